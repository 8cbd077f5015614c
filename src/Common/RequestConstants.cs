namespace RAConnection.Common
{
    /// <summary>
    /// Provides messages and constants for RA Message send and response
    /// </summary>
    public class RequestConstants
    {
        /// <summary>
        /// These are values for the product_name attribute of a Request.
        /// </summary>
        public const string PRODUCTNAME_DORRAVIA = "Billing Certification Authority";
        public const string PRODUCTNAME_CA = "Certification Authority";
    }
}
