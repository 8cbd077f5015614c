/*
 * Collects the parts of a certificate-request storage call and builds a PutCertificateRequestReq
 * after checking them. Scalar setters overwrite earlier values. The two document setters append to
 * a shared list, so documents accumulate across calls. Build throws RaReqBadDataEx for the first
 * missing required part, then hands the builder's own list to the request.
 */
using RAConnection.Exceptions;
using RAConnection.Storage.PutCertificateRequest;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RAConnection.Storage.Builders
{
    public class PutCertificateRequestReqBuilder
    {
        CertInfoObject _applicantCertInfo;
        CertInfoObject _opraCertInfo;
        string _payParent;
        string _reqId;
        string _certType;
        string _certProfile;
        List<StorageDocumentObject> _documents;


        public PutCertificateRequestReqBuilder()
        {

        }

        /// <summary>
        /// Checked in this order: operator certificate, pay parent, request id, certificate type,
        /// certificate profile, then at least one PROTOCOL document. The applicant certificate is
        /// optional and may stay null.
        /// </summary>
        public PutCertificateRequestReq Build()
        {
            if (_opraCertInfo == null)
            {
                throw new RaReqBadDataEx("OperatorCertificate is required");
            }
            if (String.IsNullOrWhiteSpace(_payParent))
            {
                throw new RaReqBadDataEx("PayParent is required");
            }
            if (String.IsNullOrWhiteSpace(_reqId))
            {
                throw new RaReqBadDataEx("ReqId is required");
            }
            if (String.IsNullOrWhiteSpace(_certType))
            {
                throw new RaReqBadDataEx("CertType is required");
            }
            if (String.IsNullOrWhiteSpace(_certProfile))
            {
                throw new RaReqBadDataEx("CertProfile is required");
            }
            // Any entry with Type PROTOCOL passes, including one added through
            // SetAdditionalDocument("PROTOCOL", ...). For example, with only an AGREEMENT
            // additional document the check fails and Build throws.
            if (_documents == null || _documents.Any(x => x.Type == StorageDocumentObject.TYPE_PROTOCOL) == false)
            {
                throw new RaReqBadDataEx("Atleast document PROTOCOL is required");
            }

            // Documents refers to the builder's list rather than a copy, so documents added to
            // this builder after Build also appear in the built request.
            return new PutCertificateRequestReq()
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
        /// Each call replaces the applicant certificate; sn and akid are not checked.
        /// </summary>
        public PutCertificateRequestReqBuilder SeApplicantCertificate(string sn, string akid)
        {
            _applicantCertInfo = new CertInfoObject() { Akid = akid, SerialNumber = sn };
            return this;
        }

        public PutCertificateRequestReqBuilder SetOperatorCertificate(string sn, string akid)
        {
            _opraCertInfo = new CertInfoObject() { Akid = akid, SerialNumber = sn };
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

        /// <summary>
        /// Each call appends a new PROTOCOL entry, so calling it twice yields two protocol
        /// documents.
        /// </summary>
        public PutCertificateRequestReqBuilder SetProtocol(string data, StorageFileFormats format, string signature = null)
        {
            if (_documents == null)
            {
                _documents = new List<StorageDocumentObject>();
            }
            var protocol = new StorageDocumentObject() { Data = data, Signature = signature, FileFormat = format, Type = StorageDocumentObject.TYPE_PROTOCOL };
            _documents.Add(protocol);
            return this;
        }

        /// <summary>
        /// The type is stored as given, without checking it against the StorageDocumentObject
        /// constants.
        /// </summary>
        public PutCertificateRequestReqBuilder SetAdditionalDocument(string type, string data, StorageFileFormats format, string signature = null)
        {
            if (_documents == null)
            {
                _documents = new List<StorageDocumentObject>();
            }
            var document = new StorageDocumentObject() { Data = data, Signature = signature, FileFormat = format, Type = type };
            _documents.Add(document);
            return this;
        }
    }
}
