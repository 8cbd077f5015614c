using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.BelongsCertificateOperator
{
	/// <summary>
	/// Each property is written as its own XML element; null values are omitted.
	/// </summary>
	public class BelongsCertOperatorReq
	{
		/// <summary>
		/// Cert SRNo in dec
		/// </summary>
		[XmlElement]
		public string Sn { get; set; }
		/// <summary>
		/// Cert Akid in hex
		/// </summary>
		[XmlElement]
		public string Akid { get; set; }
		/// <summary>
		/// Operator raId
		/// </summary>
		[XmlElement]
		public string RaId { get; set; }
	}
}
