/*
 * Has no members, so XmlSerializer writes it as an empty element.
 */
namespace RAConnection.XML.CA
{
    public class EmptyBody
    {
    }
}
