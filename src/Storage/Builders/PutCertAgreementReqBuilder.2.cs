/*
 * Gathers the parts of a certificate agreement storage request through chained setters and
 * assembles them in Build. Each setter replaces the stored value, so a second call keeps only the
 * last one. Build checks the required parts in a fixed order and throws RaReqBadDataEx naming the
 * first one missing. The document list is rebuilt from the agreement plus the optional protocol
 * and consent, so it always matches the three single-document properties of the result.
 */
using RAConnection.Exceptions;
using RAConnection.Storage.PutCertificateAgreement;
using RAConnection.Storage.PutCertificateRequest;
using System.Collections.Generic;

namespace RAConnection.Storage.Builders
{
    public class PutCertAgreementReqBuilder
    {
        private CertInfoObject _applicantCertInfo;
        private CertInfoObject _opraCertInfo;
        private string _reqId;
        private CertInfoObject _issuedCertInfo;
        private string _certType;
        /// <summary>
        /// No setter writes this; each Build call replaces it.
        /// </summary>
        private List<StorageDocumentObject> _documents;
        private StorageDocumentObject _agreement;
        private StorageDocumentObject _protocol;
        private StorageDocumentObject _consentOfMpsv;

        public PutCertAgreementReq Build()
        {
            // Checks run in this order, so with nothing set the error names ApplicantCertificate.
            if (_applicantCertInfo == null)
            {
                throw new RaReqBadDataEx("ApplicantCertificate is required");
            }

            if (_opraCertInfo == null)
            {
                throw new RaReqBadDataEx("OperatorCertificate is required");
            }

            if (_issuedCertInfo == null)
            {
                throw new RaReqBadDataEx("IssuedCertificate is required");
            }

            // Whitespace-only ReqId or CertType counts as missing, while certificate infos are
            // only checked for null, not for an empty serial or akid.
            if (string.IsNullOrWhiteSpace(_reqId))
            {
                throw new RaReqBadDataEx("ReId is required");
            }

            if (string.IsNullOrWhiteSpace(_certType))
            {
                throw new RaReqBadDataEx("CertType is required");

            }

            if (_agreement == null)
            {
                throw new RaReqBadDataEx("Agreement is required");
            }

            // A new list each time, so a second Build adds no duplicates. The agreement is always
            // first: with agreement and consent set but no protocol, it is [AGREEMENT,
            // CONSENT_TO_THE_RELEASE_OF_IK_MPSV].
            _documents = new List<StorageDocumentObject> { _agreement };


            if (_protocol != null)
            {
                _documents.Add(_protocol);
            }

            if (_consentOfMpsv != null)
            {
                _documents.Add(_consentOfMpsv);
            }

            // Documents and the single-document properties hold the same objects, so a change
            // through one shows in the other.
            return new PutCertAgreementReq
            {
                Aggreement = _agreement,
                ApplicantCertificate = _applicantCertInfo,
                CertType = _certType,
                ConsentOfMpsv = _consentOfMpsv,
                Documents = _documents,
                IssuedCertificate = _issuedCertInfo,
                OperatorCertificate = _opraCertInfo,
                Protocol = _protocol,
                ReqId = _reqId
            };

        }

        /// <summary>
        /// sn and akid are stored unchecked; Build only tests that this setter was called.
        /// </summary>
        public PutCertAgreementReqBuilder SetApplicantCertificate(string sn, string akid)
        {
            _applicantCertInfo = new CertInfoObject()
            {
                Akid = akid,
                SerialNumber = sn
            };

            return this;
        }

        public PutCertAgreementReqBuilder SetOperatorCertificate(string sn, string akid)
        {
            _opraCertInfo = new CertInfoObject()
            {
                Akid = akid,
                SerialNumber = sn
            };

            return this;
        }

        public PutCertAgreementReqBuilder SetIssuedCertificate(string sn, string akid)
        {
            _issuedCertInfo = new CertInfoObject()
            {
                Akid = akid,
                SerialNumber = sn
            };

            return this;
        }

        public PutCertAgreementReqBuilder SetReqId(string reqId)
        {
            _reqId = reqId;

            return this;
        }

        public PutCertAgreementReqBuilder SetCertType(string certType)
        {
            _certType = certType;

            return this;
        }


        /// <summary>
        /// Type is fixed to AGREEMENT; format defaults to pdf and signature to null.
        /// </summary>
        public PutCertAgreementReqBuilder SetAgreement(
           string data,
            StorageFileFormats format = StorageFileFormats.pdf,
            string signature = null)
        {

            _agreement = new StorageDocumentObject()
            {
                Data = data,
                FileFormat = format,
                Signature = signature,
                Type = StorageDocumentObject.TYPE_AGREEMENT
            };


            return this;

        }

        public PutCertAgreementReqBuilder SetProtocol(
            string data,
            StorageFileFormats format = StorageFileFormats.pdf,
            string signature = null)
        {

            _protocol = new StorageDocumentObject()
            {
                Data = data,
                FileFormat = format,
                Signature = signature,
                Type = StorageDocumentObject.TYPE_PROTOCOL
            };


            return this;

        }
        /// <summary>
        /// Unlike the other two document setters, format has no default and must be passed.
        /// </summary>
        public PutCertAgreementReqBuilder SetConsentOfMpsv(
            string data,
            StorageFileFormats format,
            string signature = null)
        {

            _consentOfMpsv = new StorageDocumentObject()
            {
                Data = data,
                FileFormat = format,
                Signature = signature,
                Type = StorageDocumentObject.TYPE_CONSENTOFIKMPSV
            };


            return this;

        }
    }
}
