/*
 * XML request body in which each list item is written as its own RequestData element, without a
 * wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class GetPayParentsReq
    {
        [XmlElement] public List<GetPPRequestDataObject> RequestData { get; set; }
    }

}
