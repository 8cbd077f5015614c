namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Names are sent as written; the comments give the printed labels.
    /// </summary>
    public enum BillingDataPaymentType
    {
        cash,         // "Наличными"
        invoice,      // "На расчетный счет компании заказчика по счету, выставленному в Банк"
        card          // "Банковской карточкой"
    }
}
