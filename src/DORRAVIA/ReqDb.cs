namespace RAConnection.DORRAVIA
{
    /// <summary>
    /// Database of a request: the default member is sent as "Q", any other as "S".
    /// </summary>
    public enum ReqDb
    {
        Q,
        S
    }
}
