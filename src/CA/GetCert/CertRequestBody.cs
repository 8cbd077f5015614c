/*
 * Plain property bags without XML attributes: a cache entry with URL and PKCS#7 string, and a body
 * of serial, request id and key digest.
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

	public class GetCertReqBody
	{
		public string CertSN { get; set; }

		public string ReqID { get; set; }

		public string KeyDigest { get; set; }
	}
}
