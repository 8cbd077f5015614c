namespace RAConnection.Common
{
    /// <summary>
    /// Request subtypes for identity provider calls.
    /// </summary>
    public enum IdpSubTypes
    {
        Identification
    }
}
