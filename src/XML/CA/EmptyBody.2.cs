/*
 * Type with no members; XmlSerializer writes it as an element with no content.
 */
namespace RAConnection.XML.CA
{
    public class EmptyBody
    {
    }
}
