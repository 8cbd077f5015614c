/*
 * Role in an interconnection; master is first, so it is the default.
 */
namespace RAConnection.XML.CA
{
    public enum InterconnectionRole
    {
        master,
        slave
    }
}
