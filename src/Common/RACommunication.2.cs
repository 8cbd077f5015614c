/*
 * Builds PEM-wrapped PKCS#7 messages with BouncyCastle and posts byte payloads over HTTP.
 * CreatePKCS7Data wraps raw bytes in a plain data ContentInfo without signing them.
 * CreatePKCS7SignedData has the IOperatorSigner produce CMS signed data, replaces the first
 * signer's unsigned attributes with a single attribute carrying the RA id, and re-encodes the
 * result. PostRequest is independent of both and sends any bytes with the given content type.
 */
using Microsoft.Extensions.Logging;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using RAConnection.Abstraction;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace RAConnection.Common
{
    /// <summary>
    /// Provide help methods
    /// </summary>
    public class RACommunication
    {
        #region private const
        /// <summary>
        /// The RA id attribute below is added to the signer's unsigned attributes under the
        /// dortelorRAOID type.
        /// </summary>
        private static readonly string sha256WithRSAOID = "1.2.840.113549.1.1.11";
        /// <summary>
        /// Standard PKCS#7 data content type, used as the ContentInfo type in CreatePKCS7Data.
        /// </summary>
        private static readonly string pkcs7DataOID = "1.2.840.113549.1.7.1";
        /// <summary>
        /// Attribute type under which CreatePKCS7SignedData stores the RA id.
        /// </summary>
        private static readonly string dortelorRAOID = "1.3.6.1.4.1.23624.4.4";
        private static readonly string sha256Oid = "2.16.840.1.101.3.4.2.1";
        #endregion

        #region public methods
        /// <summary>
        /// Create PKCS7 data from provided bytes
        /// </summary>
        /// <param name="data">Data to wrap</param>
        /// <returns>PEM encoded PKCS7 data</returns>
        public static string CreatePKCS7Data(byte[] data)
        {
            var oid = new DerObjectIdentifier(pkcs7DataOID);

            var content = new DerOctetString(data);
            var contentInfo = new ContentInfo(oid, content);

            // The DER bytes are Base64 encoded with a line break every 76 characters, then framed
            // by PKCS7 PEM header and footer lines.
            var resp = Convert.ToBase64String(contentInfo.GetDerEncoded(), Base64FormattingOptions.InsertLineBreaks);
            return "-----BEGIN PKCS7-----\n" + resp + "\n-----END PKCS7-----";
        }

        /// <summary>
        /// Create PKCS 7 signed data using IOperatorSigner
        /// </summary>
        /// <param name="opraSigner">Singer</param>
        /// <param name="data">Data to sign</param>
        /// <param name="raId">RAId</param>
        /// <returns>PEM encoded PKCS7 signed data</returns>
        public static Task<string> CreatePKCS7SignedData(IOperatorSigner opraSigner, byte[] data, int raId)
        {
            return Task.Run(async () =>
            {
                var signedData = await opraSigner.SignRequestDataAsync(data);

                // CMS attribute values are a SET, so raId goes in as a SET holding one INTEGER.
                var dortelorRAO = new Asn1EncodableVector
                {
                    new Org.BouncyCastle.Asn1.Cms.Attribute(new DerObjectIdentifier(dortelorRAOID),
                    new DerSet(new DerInteger(raId)))
                };
                var attributes = new AttributeTable(dortelorRAO);

                // prepare signer info
                var cms = new CmsSignedData(signedData);
                var signerInfoCollection = cms.GetSignerInfos();
                SignerInformation first = null;
                // Only the first signer is kept; the new store below holds just that one, so any
                // other signers are dropped from the result.
                foreach (var item in signerInfoCollection.GetSigners())
                {
                    first = item;
                    break;
                }
                // Replaces the whole unsigned attribute table; the signature stays valid because
                // unsigned attributes are not covered by it.
                var newSignerInfo = SignerInformation.ReplaceUnsignedAttributes(first, attributes);
                var newSignerInfoStore = new SignerInformationStore(newSignerInfo);
                var res = CmsSignedData.ReplaceSigners(cms, newSignerInfoStore);

                // prepare result
                var result = Convert.ToBase64String(res.GetEncoded(), Base64FormattingOptions.InsertLineBreaks);
                return "-----BEGIN PKCS7-----\n" + result + "\n-----END PKCS7-----";
            });
        }

        public static async Task<HttpResponseMessage> PostRequest(HttpClient client, string url, byte[] content, string contentType = "text/plain")
        {
            // Disposing the request message does not dispose the returned response, which the
            // caller owns.
            using (var req = new HttpRequestMessage(HttpMethod.Post, url))
            {
                req.Content = new ByteArrayContent(content);
                req.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                // Non-success status codes are returned, not thrown.
                return await client.SendAsync(req);
            }
        }

        #endregion
    }
}
