/*
 * Collects the parts of a certificate-agreement storage request and builds a PutCertAgreementReq
 * only when all required parts are present. Setters replace earlier values and return the builder,
 * so calls chain in any order. Build checks the required fields in a fixed order and throws
 * RaReqBadDataEx for the first one missing. It then assembles the document list from the agreement
 * and the optional protocol and consent.
 */
using RAConnection.Exceptions;
using RAConnection.Storage.PutCertificateAgreement;
using RAConnection.Storage.PutCertificateRequest;
using System;
using System.Collections.Generic;

namespace RAConnection.Storage.Builders
{
    public class PutCertAgreementReqBuilder
    {
        CertInfoObject _applicantCertInfo;
        CertInfoObject _opraCertInfo;
        string _reqId;
        CertInfoObject _issuedCertInfo;
        string _certType;
        List<StorageDocumentObject> _documents;
        StorageDocumentObject _agreement;
        StorageDocumentObject _protocol;
        StorageDocumentObject _consentOfMpsv;

        public PutCertAgreementReqBuilder()
        {

        }

        /// <summary>
        /// Required: applicant, operator and issued certificates, a non-blank request id and
        /// certificate type, and an agreement. Only the presence of the certificate objects is
        /// checked, not their sn or akid values. Protocol and consent are optional.
        /// </summary>
        public PutCertAgreementReq Build()
        {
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
            if (String.IsNullOrWhiteSpace(_reqId))
            {
                throw new RaReqBadDataEx("ReId is required");
            }
            if (String.IsNullOrWhiteSpace(_certType))
            {
                throw new RaReqBadDataEx("CertType is required");
            }
            if (_agreement == null)
            {
                throw new RaReqBadDataEx("Agreement is required");
            }

            // The list is rebuilt on every Build, so calling Build twice gives two lists with the
            // same entries and nothing accumulates. Order is agreement, protocol, consent. For
            // example, with an agreement and consent but no protocol, Documents holds two entries:
            // AGREEMENT, then CONSENT_TO_THE_RELEASE_OF_IK_MPSV.
            _documents = new List<StorageDocumentObject>() { _agreement };
            if (_protocol != null)
                _documents.Add(_protocol);
            if (_consentOfMpsv != null)
                _documents.Add(_consentOfMpsv);

            // The three document properties are set as well, but the request type ignores them in
            // XML; only Documents reaches the serialized body.
            return new PutCertAgreementReq()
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
        /// Each call creates a new CertInfoObject, replacing any earlier one; null sn or akid is
        /// accepted here and in Build.
        /// </summary>
        public PutCertAgreementReqBuilder SetApplicantCertificate(string sn, string akid)
        {
            _applicantCertInfo = new CertInfoObject() { Akid = akid, SerialNumber = sn };
            return this;
        }

        public PutCertAgreementReqBuilder SetOperatorCertificate(string sn, string akid)
        {
            _opraCertInfo = new CertInfoObject() { Akid = akid, SerialNumber = sn };
            return this;
        }

        public PutCertAgreementReqBuilder SetIssuedCertificate(string sn, string akid)
        {
            _issuedCertInfo = new CertInfoObject() { Akid = akid, SerialNumber = sn };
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
        /// The format defaults to pdf and the signature to null, which leaves the document
        /// unsigned.
        /// </summary>
        public PutCertAgreementReqBuilder SetAgreement(string data, StorageFileFormats format = StorageFileFormats.pdf, string signature = null)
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

        public PutCertAgreementReqBuilder SetProtocol(string data, StorageFileFormats format = StorageFileFormats.pdf, string signature = null)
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
        /// Unlike the agreement and protocol setters, the format has no default here and must be
        /// passed.
        /// </summary>
        public PutCertAgreementReqBuilder SetConsentOfMpsv(string data, StorageFileFormats format, string signature = null)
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
