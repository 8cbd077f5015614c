/*
 * Plain record with no serialization attributes that holds a URL, the same three keys as
 * GetCertReqBody and a Pkcs7 string.
 */
namespace RAConnection.CA.GetCert
{
    public class GetCertCacheItem
    {
        public string Url { get; set; }

        public string ReqId { get; set; }

        public string CertSN { get; set; }

        public string KeyDigest { get; set; }

        public string Pkcs7 { get; set; }
    }
}
