namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// How the request documents are processed. Names are sent as written.
    /// </summary>
    public enum DocProcessingTypes
    {
        paper,
        electronic
    }
}
