namespace RAConnection.Common
{
    /// <summary>
    /// Request subtypes for RA info calls; one per IRaInfoConnector method.
    /// </summary>
    public enum RaInfoSubTypes
    {
        TestConnection,
        GetUnreadMessage,
        GetHistory,
        ConfirmReadMessage
    }
}
