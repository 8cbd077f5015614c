using System;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Billing Data Element from get provisional certificate request
    /// </summary>
    public class BillingDataObject
    {
        /// <summary>
        /// EAN code of the provider that pays for the certificate for the subscriber/user 
        /// </summary>
        [XmlElement]
        public string PayParentID { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by the ShouldSerialize prefix plus the property name, so
        /// both names must stay paired. It leaves the PaymentType element out when no value is set.
        /// </summary>
        public bool ShouldSerializePaymentType()
        {
            return PaymentType.HasValue;
        }

        /// <summary>
        /// Payer is the provider granted in provider EAN code - typ BillingDataPaymentType
        /// </summary>
        [XmlElement]
        public BillingDataPaymentType? PaymentType { get; set; }

        /// <summary>
        /// Certificate package identifier in the BICAP Info service for combined billing – typ PackageCode
        /// </summary>
        [XmlElement]
        [Obsolete]
        public PackageCodeObject PackageCode { get; set; }

        /// <summary>
        /// Additional data for customer billing system – typ Data4Dorravia
        /// </summary>
        [XmlElement]
        public string Data4Dorravia { get; set; }

        /// <summary>
        /// Additional data for service provider billing system– typ Data4Storage 
        /// </summary>
        [XmlElement]
        public string Data4Storage { get; set; }
    }
}
