namespace RAConnection.Common
{
    /// <summary>
    /// Request subtypes for DORRAVIA calls; names are used as identifiers, so renaming alters
    /// requests.
    /// </summary>
    public enum DorraviaSubTypes
    {
        BelongsCertificateOperator,
        TestConnection,
        ControlOperator,
        GetMandateConfigurationByRa,
        GetNewcertTemplateByRa,
        GetQSCD,
        GetConsignmentStock,
        GetQscdId,
        GetPayParents,
        GetCertHolderData,
        GetProtocol,
        PutSaleHardware,
        GetHardwareProofOfPayment,
        GetProofOfPayment,
        ePaperCreateTransaction,
        ePaperGetTransaction,
        ePaperGetQrCode,
        GetOperator,
        DataForRa,
        GetDocument
    }
}
