/*
 * Reads a single QSCD element under an OK root into a QscdObject.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetQSCD
{
    [XmlRoot("OK")]
    public class GetQscdIdResp
    {
        [XmlElement("QSCD")]
        public QscdObject QscdObject { get; set; }
    }
}
