/*
 * Billing data document: DataForBillingRootObject wraps DataForBilling under an ICAint root, and
 * DataForBillingObject can also be serialized alone with DataForBilling as its root.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	[XmlRoot("ICAint")]
	public class DataForBillingRootObject
	{
		[XmlElement("DataForBilling")]
		public DataForBillingObject DataForBilling { get; set; }
	}

	[XmlRoot("DataForBilling")]
	public class DataForBillingObject
	{
		/// <summary>
		/// Starts at 1 and stays 1 after deserializing when the version attribute is absent.
		/// </summary>
		[XmlAttribute("version")]
		public int Version { get; set; } = 1;

		/// <summary>
		/// A null list omits the SaleHardware wrapper; each item is a Hardware element with id and
		/// itemId attributes.
		/// </summary>
		[XmlArray("SaleHardware")]
		[XmlArrayItem("Hardware")]
		public List<SaleHardwareObject> SaleHardware { get; set; }

		[XmlElement("SubmittedPaperConfirmationOfEmployment")]
		public bool? SubmittedPaperConfirmationOfEmployment { get; set; }

		[XmlElement("DocProcessing")]
		public DocProcessingTypes? DocProcessing { get; set; }
	}

	public class SaleHardwareObject
	{
		[XmlAttribute("id")]
		public string Id { get; set; }

		[XmlAttribute("itemId")]
		public string ItemId { get; set; }
	}
}
