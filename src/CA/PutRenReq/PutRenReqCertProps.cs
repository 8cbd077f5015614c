/*
 * Certificate properties for a renewal request, written as child elements. RenewalDate is
 * serialized through the RenewalDateString text, and the date, send mode and validity elements are
 * left out while unset.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace RAConnection.CA.PutRenReq
{
	public class PutRenReqCertProps
	{
		[XmlElement]
		public string RenewalCertSN { get; set; }

		[XmlElement]
		public string SignCertSN { get; set; }

		/// <summary>
		/// Never serialized itself; it reads and writes RenewalDateString, in the invariant culture.
		/// The getter returns null when the string is missing or does not parse.
		/// </summary>
		[XmlIgnore]
		public DateTime? RenewalDate
		{
			// With DateTimeStyles.None a string ending in Z parses to local time, so a value
			// written by the setter reads back converted to local time, not UTC.
			get => DateTime.TryParse(RenewalDateString, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
			// ToUniversalTime treats an Unspecified value as local; null clears the string, so the
			// element is skipped.
			set => RenewalDateString = value?.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("RenewalDate")]
		public string RenewalDateString { get; set; }

		public bool ShouldSerializeRenewalDateString() => !string.IsNullOrEmpty(RenewalDateString);

		[XmlElement]
		public string CertChallengePassword { get; set; }

		[XmlElement]
		public string CertType { get; set; }

		[XmlElement]
		public string CertPublication { get; set; }

		[XmlElement]
		public PutReq.PutReqCertPropsSendCert? CertSend { get; set; }

		/// <summary>
		/// XmlSerializer calls this by name; without it a null CertSend would be written as an
		/// xsi:nil element.
		/// </summary>
		public bool ShouldSerializeCertSend()
		{
			return CertSend.HasValue;
		}

		[XmlElement]
		public int? CertValidity { get; set; }

		public bool ShouldSerializeCertValidity()
		{
			return CertValidity.HasValue;
		}

		[XmlElement]
		public string CertPolicy { get; set; }

		[XmlElement]
		public string MpsvIk { get; set; }
	}
}
