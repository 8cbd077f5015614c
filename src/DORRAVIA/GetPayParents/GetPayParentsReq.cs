/*
 * Writes one RequestData element per list entry, with no wrapping element around them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class GetPayParentsReq
    {
        [XmlElement]
        public List<GetPPRequestDataObject> RequestData { get; set; }
    }
}
