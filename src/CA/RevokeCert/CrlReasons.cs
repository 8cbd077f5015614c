/*
 * Revocation reasons that XML serialization writes as their XmlEnum codes rather than member
 * names; the codes skip 2 and 6 to 8.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.RevokeCert
{
    public enum CrlReasons
    {
        [XmlEnum("0")] NotSpecified,
        [XmlEnum("1")] KeyCompromised,
        [XmlEnum("3")] UserDataChanged,
        [XmlEnum("4")] CertWasReplaced,

        // Не используется в режиме Admin
        [XmlEnum("5")] EndOfUsing,
        [XmlEnum("9")] PermissionRevoked
    }
}
