/*
 * Selects which certificate server a card lookup covers: All, SCA or QCA.
 */
namespace RAConnection.CA.GetCert4Card
{
    public enum GetCert4CardCaServer
    {
        All,
        SCA,
        QCA
    }
}
