namespace RAConnection.DORRAVIA.EPaper
{
    /// <summary>
    /// The state attribute of the transaction data.
    /// </summary>
    public enum DataState
    {
        VALID,
        INVALID
    }
}
