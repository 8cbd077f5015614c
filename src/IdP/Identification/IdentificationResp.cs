/*
 * Empty success response mapped from an OK root element.
 */
using System.Xml.Serialization;

namespace RAConnection.IdP.Identification
{
    [XmlRoot("OK")]
    public class IdentificationResp
    {
    }
}
