/*
 * Adds nothing to DorraviaPriceObject and keeps all of its inherited members.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class PriceObject : DorraviaPriceObject
    {
    }
}
