/*
 * Three optional lookup keys for a certificate; GetCertReqBodyBuilder requires at least one of
 * them to be non-blank.
 */
namespace RAConnection.CA.GetCert
{
    public class GetCertReqBody
    {
        public string CertSN { get; set; }

        public string ReqID { get; set; }

        public string KeyDigest { get; set; }
    }
}
