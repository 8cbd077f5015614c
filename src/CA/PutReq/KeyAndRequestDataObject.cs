/*
 * Key and request section shared by PutReqReq and PutRenReqReq: request data, optional changes,
 * request ids, key provider details and profile, each a child element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class KeyAndRequestDataObject
	{
		[XmlElement]
		public PutReqRequestObject Request { get; set; }

		[XmlElement]
		public PutReqReqChanges RequestChanges { get; set; }

		[XmlElement]
		public string ReqID { get; set; }

		/// <summary>
		/// Repeated ReqIDInterconnection elements sit directly in this element, without a wrapper.
		/// </summary>
		[XmlElement("ReqIDInterconnection")]
		public List<ReqIdInterconnectionObject> ReqIDInterconnections { get; set; }

		// ReSharper disable once InconsistentNaming
		[Obsolete]
		[XmlElement]
		public string ReqIDTwin { get; set; }

		[XmlElement]
		public string KeyProvider { get; set; }

		[XmlElement]
		public string CardNumber { get; set; }

		/// <summary>
		/// Obsolete does not stop XmlSerializer, so SSCD is still written when set, alongside QSCD.
		/// </summary>
		[XmlElement]
		[Obsolete]
		public string SSCD { get; set; }

		[XmlElement]
		public QscdObject QSCD { get; set; }

		[XmlElement]
		public string Profile { get; set; }
	}
}
