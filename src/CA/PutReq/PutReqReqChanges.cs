/*
 * RequestChanges element wrapping an Insert element whose Extensions child is a string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class PutReqReqChanges
	{
		[XmlElement]
		public PutRenReqInsert Insert { get; set; }
	}

	public class PutRenReqInsert
	{
		[XmlElement]
		public string Extensions { get; set; }
	}
}
