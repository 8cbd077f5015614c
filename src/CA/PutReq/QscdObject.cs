/*
 * QSCD element: id attribute, with a QscdValue enum member as its text.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class QscdObject
	{
		[XmlAttribute("id")]
		public string Id { get; set; }

		[XmlText]
		public QscdValue Value { get; set; }
	}
}
