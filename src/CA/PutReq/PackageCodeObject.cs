/*
 * Package code element: an obsolete type attribute from PackageCodeType, with warning 618 muted
 * around it, and a string value as text.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class PackageCodeObject
	{
		[Obsolete]
		// ReSharper disable once InconsistentNaming
#pragma warning disable 618
		[XmlAttribute("type")]
		public PackageCodeType Type { get; set; }
#pragma warning restore 618

		[XmlText]
		public string Value { get; set; }
	}
}
