using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Written as 1 when the key is in the card, otherwise 0.
    /// </summary>
    public enum QscdValue
    {
        [XmlEnum("1")]
        IsInCard,
        [XmlEnum("0")]
        NotInCard
    }
}
