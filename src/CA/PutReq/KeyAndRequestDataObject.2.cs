using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// KeyAndRequestData Element from get provisional certificate request
    /// </summary>
    public class KeyAndRequestDataObject
    {
        /// <summary>
        /// RuestData from get provisional certificate request
        /// </summary>
        [XmlElement]
        public PutReqRequestObject Request { get; set; }

        /// <summary>
        /// RequestChanges
        /// </summary>
        [XmlElement]
        public PutReqReqChanges RequestChanges { get; set; }

        /// <summary>
        /// ReqID 
        /// </summary>
        [XmlElement]
        public string ReqID { get; set; }

        /// <summary>
        /// ReqIDInterconnection
        /// </summary>
        [XmlElement("ReqIDInterconnection")]
        public List<ReqIdInterconnectionObject>? ReqIDInterconnections { get; set; }

        /// <summary>
        /// Number from the sender that was already used
        /// Not used yet or should be automatically derived from ReqID
        /// </summary>
        [XmlElement]
        [Obsolete]
        public string ReqIDTwin { get; set; }

        /// <summary>
        /// CSP name based on the list in CAService
        /// Object type string
        /// </summary>
        [XmlElement]
        public string KeyProvider { get; set; }

        /// <summary>
        /// CardNumber
        /// Not used by most of the operators
        /// </summary>
        [XmlElement]
        public string CardNumber { get; set; }

        /// <summary>
        /// Secure Signature Creation Device Name of the product which was used or where the clients keys are/is stored
        /// </summary>
        [XmlElement]
        [Obsolete]
        public string? SSCD { get; set; }

        /// <summary>
        /// Qualified Signature Creation Device Name of the product which was used or where the clients keys are/is stored
        /// </summary>
        [XmlElement]
        public QscdObject QSCD { get; set; }

        /// <summary>
        ///  Kind of certificate
        /// </summary>
        [XmlElement]
        public string Profile { get; set; }
    }
}
