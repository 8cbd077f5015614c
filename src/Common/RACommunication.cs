/*
 * Helpers that wrap request bytes in PEM-style PKCS#7 text and post them over HTTP.
 * CreatePKCS7Data builds an unsigned ContentInfo of type data. CreatePKCS7SignedData has the
 * operator signer produce a CMS SignedData, attaches the RA id to the first signer as an unsigned
 * attribute and re-encodes the result. CreateSignedPkcs7WithoutRaIdAsync only frames the signer's
 * output. All three return base64 with line breaks between BEGIN and END PKCS7 markers.
 */
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using RAConnection.Abstraction;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RAConnection.Common
{
    public class RACommunication
    {
        static private readonly string sha256WithRSAOID = "1.2.840.113549.1.1.11";
        static private readonly string pkcs7DataOID = "1.2.840.113549.1.7.1";
        /// <summary>
        /// Attribute type under which CreatePKCS7SignedData stores the RA id on the signer.
        /// </summary>
        static private readonly string dortelorRAOID = "1.3.6.1.4.1.23624.4.4";
        static private readonly string sha256Oid = "2.16.840.1.101.3.4.2.1";

        static public string CreatePKCS7Data(byte[] data)
        {
            string start = "-----BEGIN PKCS7-----\n", end = "\n-----END PKCS7-----";

            // The ContentInfo pairs the id-data OID with the raw bytes as an OCTET STRING.
            // InsertLineBreaks wraps the base64 text every 76 characters.
            string enodedBody = Convert.ToBase64String(new ContentInfo(new DerObjectIdentifier(pkcs7DataOID), new DerOctetString(data)).GetDerEncoded(), Base64FormattingOptions.InsertLineBreaks);

            return start + enodedBody + end;
        }

        static public Task<string> CreatePKCS7SignedData(IOperatorSigner opraSigner, byte[] data, int raId)
        {
            return Task.Run(async () =>
            {
                var cmsSignedDataBytes = await opraSigner.SignRequestDataAsync(data);

                var raIdAttributeVector = new Asn1EncodableVector();
                // The RA id is stored as a SET holding one INTEGER, the form CMS attribute values
                // take.
                raIdAttributeVector.Add(new Org.BouncyCastle.Asn1.Cms.Attribute(new DerObjectIdentifier(dortelorRAOID), new DerSet(new DerInteger(raId))));
                var raIdAttributes = new AttributeTable(raIdAttributeVector);

                CmsSignedData cmsSignedData = new CmsSignedData(cmsSignedDataBytes);
                SignerInformationStore signers = cmsSignedData.GetSignerInfos();

                SignerInformation signer = null;
                // Only the first signer is used; the loop stops after one element.
                foreach (object signer_object in signers.GetSigners())
                {
                    signer = (SignerInformation)signer_object;
                    break;
                }

                // Unsigned attributes lie outside the signed digest, so adding the RA id here
                // leaves the signature valid. Any unsigned attributes the signer already had are
                // replaced by this table.
                SignerInformation replacementSigner = SignerInformation.ReplaceUnsignedAttributes(signer, raIdAttributes);

                // The new signer store holds only the modified signer, so any further signers in
                // the original message are dropped.
                var cmsReplace = CmsSignedData.ReplaceSigners(cmsSignedData, new SignerInformationStore(replacementSigner));

                var encodedAnswer = Convert.ToBase64String(cmsReplace.GetEncoded(), Base64FormattingOptions.InsertLineBreaks);

                string start = "-----BEGIN PKCS7-----\n", end = "\n-----END PKCS7-----";

                return start + encodedAnswer + end;
            });
        }

        static public async Task<string> CreateSignedPkcs7WithoutRaIdAsync(IOperatorSigner opraSigner, byte[] data)
        {
            // The signer already returns an encoded CMS message, so it is only base64-encoded and
            // framed here.
            var bytes = await opraSigner.SignRequestDataAsync(data);
            string encodedAnswer = Convert.ToBase64String(bytes, Base64FormattingOptions.InsertLineBreaks);
            string start = "-----BEGIN PKCS7-----\n";
            const string end = "\n-----END PKCS7-----";

            return $"{start}{encodedAnswer}{end}";
        }

    

        /// <summary>
        /// Helps to reduce code duplication
        /// </summary>
        static public async Task<HttpResponseMessage> PostRequest(HttpClient client, string url, byte[] content, string contentType = "text/plain")
        {
            // The request message is disposed once SendAsync finishes. The response is returned to
            // the caller, who is responsible for disposing it.
            using (var http_msg = new HttpRequestMessage(HttpMethod.Post, url))
            {
                http_msg.Content = new ByteArrayContent(content);
                // The content type defaults to text/plain and is set with no charset parameter.
                http_msg.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);

                return await client.SendAsync(http_msg);
            }
        }
    }
}
