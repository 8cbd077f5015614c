namespace RAConnection.DORRAVIA.EPaper
{
    /// <summary>
    /// Read from the State element text, so names must match the server's text.
    /// </summary>
    public enum TransactionState
    {
        CREATED,
        WATING_FOR_DATA,
        HAVE_DATA,
        INVALID_DATA,
        TERMINATED
    }
}
