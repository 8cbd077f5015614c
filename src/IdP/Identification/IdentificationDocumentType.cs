namespace RAConnection.IdP.Identification
{
    /// <summary>
    /// Document uses IdentityCard or Passport; other types only Document2.
    /// </summary>
    public enum IdentificationDocumentType
    {
        IdentityCard,
        Passport,
        DrivingLicence
    }
}
