namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    /// <summary>
    /// The type attribute of a proof of payment.
    /// </summary>
    public enum ProofOfPaymentType
    {
        pdf
    }
}
