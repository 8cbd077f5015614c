/*
 * Gathers the fields of a certificate request storage request through chained setters and
 * validates them in Build. Scalar setters overwrite, while the two document setters append to one
 * shared list, so repeated calls add documents in call order. Build requires the operator
 * certificate, PayParent, ReqId, CertType, CertProfile and at least one PROTOCOL document, and
 * throws RaReqBadDataEx for the first one missing. The applicant certificate is not checked and
 * may be null in the result.
 */
using RAConnection.Exceptions;
using RAConnection.Storage.PutCertificateRequest;
using System.Collections.Generic;
using System.Linq;

namespace RAConnection.Storage.Builders
{
    public class PutCertificateRequestReqBuilder
    {

        private CertInfoObject _applicantCertInfo;
        private CertInfoObject _opraCertInfo;
        private string _payParent;
        private string _reqId;
        private string _certType;
        private string _certProfile;
        /// <summary>
        /// Created by the first document setter; while still null, Build treats it as having no
        /// protocol.
        /// </summary>
        private List<StorageDocumentObject> _documents;

        public PutCertificateRequestReq Build()
        {
            if (_opraCertInfo == null)
            {
                throw new RaReqBadDataEx("OperatorCertificate is required");
            }

            if (string.IsNullOrWhiteSpace(_payParent))
            {
                throw new RaReqBadDataEx("PayParent is required");
            }

            if (string.IsNullOrWhiteSpace(_reqId))
            {
                throw new RaReqBadDataEx("ReqId is required");

            }

            if (string.IsNullOrWhiteSpace(_certType))
            {
                throw new RaReqBadDataEx("CertType is required");

            }

            if (string.IsNullOrWhiteSpace(_certProfile))
            {
                throw new RaReqBadDataEx("CertProfile is required");


            }

            // Any entry typed PROTOCOL passes, including one added through SetAdditionalDocument
            // with that type string.
            if (_documents == null || !_documents.Any(x => x.Type == StorageDocumentObject.TYPE_PROTOCOL))
            {
                throw new RaReqBadDataEx("Atleast document PROTOCOL is required");
            }

            // Documents is the builder's own list, not a copy, so documents added after Build also
            // appear in the returned request.
            return new PutCertificateRequestReq
            {
                ReqId = _reqId,
                ApplicantCertificate = _applicantCertInfo,
                CertProfile = _certProfile,
                CertType = _certType,
                Documents = _documents,
                OperatorCertificate = _opraCertInfo,
                PayParent = _payParent
            };

        }

        /// <summary>
        /// Optional: Build accepts a request without an applicant certificate.
        /// </summary>
        public PutCertificateRequestReqBuilder SeApplicantCertificate(string sn, string akid)
        {
            _applicantCertInfo = new CertInfoObject()
            {
                Akid = akid,
                SerialNumber = sn
            };

            return this;
        }

        public PutCertificateRequestReqBuilder SetOperatorCertificate(string sn, string akid)
        {
            _opraCertInfo = new CertInfoObject()
            {
                Akid = akid,
                SerialNumber = sn
            };

            return this;
        }

        public PutCertificateRequestReqBuilder SetPayParent(string payparent)
        {
            _payParent = payparent;

            return this;
        }

        public PutCertificateRequestReqBuilder SetReqId(string id)
        {
            _reqId = id;

            return this;
        }

        public PutCertificateRequestReqBuilder SetCertProfile(string certProfile)
        {
            _certProfile = certProfile;

            return this;
        }

        public PutCertificateRequestReqBuilder SetCertType(string certType)
        {
            _certType = certType;

            return this;
        }

        public PutCertificateRequestReqBuilder SetProtocol(
           string data,
           StorageFileFormats format,
            string signature = null)
        {

            if (_documents == null)
            {
                _documents = new List<StorageDocumentObject>();
            }
            _documents.Add(new StorageDocumentObject
            {
                Data = data,
                Signature = signature,
                FileFormat = format,
                Type = StorageDocumentObject.TYPE_PROTOCOL
            });


            return this;

        }

        /// <summary>
        /// type is stored as given, with no check against the StorageDocumentObject constants.
        /// </summary>
        public PutCertificateRequestReqBuilder SetAdditionalDocument(
            string type,
         string data,
          StorageFileFormats format,
          string signature = null)
        {
            if (_documents == null)
            {
                _documents = new List<StorageDocumentObject>();
            }
            _documents.Add(new StorageDocumentObject
            {
                Data = data,
                Signature = signature,
                FileFormat = format,
                Type = type
            });

            return this;
        }
    }
}
