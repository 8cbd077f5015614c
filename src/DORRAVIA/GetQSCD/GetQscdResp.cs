/*
 * Reads every QSCD element directly under an OK root, with no wrapper element, into one list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetQSCD
{

    [XmlRoot("OK")]
    public class GetQscdResp
    {
        [XmlElement("QSCD")]
        public List<QscdObject> QscdCollection { get; set; }
    }
}
