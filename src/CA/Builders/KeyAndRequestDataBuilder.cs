/*
 * Assembles the key and request block of a certificate request. That covers the request data with
 * its check flags, optional extension changes, the request ID, linked request IDs and key storage
 * details such as provider, card number, QSCD and profile. Setters only store or wrap values;
 * Build requires the request and a non-blank request ID, then copies every field into a new
 * KeyAndRequestDataObject. Interconnections accumulate across calls, while every other setter
 * overwrites its earlier value.
 */
using System.Collections.Generic;
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for KeyAndRequestDataObject.
    /// </summary>
    public class KeyAndRequestDataBuilder
    {
        private PutReqRequestObject _putReqObject;
        private PutReqReqChanges _reqChanges;
        private string _reqId;
        /// <summary>
        /// Created on the first SetReqIDInterconnection call and handed to built objects as the
        /// same instance, so later additions also show up in earlier results.
        /// </summary>
        private List<ReqIdInterconnectionObject> _interconnections;
        private string _reqIdTwins;
        private string _keyProvider;
        private string _cardNumber;
        private string _sscd;
        /// <summary>
        /// Written by both SetQcsd and SetQscd; whichever of them runs last decides the QSCD value
        /// that is sent.
        /// </summary>
        private QscdObject _qscdObject;
        private string _profile;

        /// <summary>
        /// Builds KeyAndRequestDataObject.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx">If wrong request data was given.</exception>
        public KeyAndRequestDataObject Build()
        {
            // The request object is checked before the request ID, so when both are missing the
            // exception names the request.
            if (_putReqObject == null)
            {
                throw new RaReqBadDataEx("Request cannot be null");
            }
            // A whitespace-only ID counts as missing, the same as null or empty.
            if (string.IsNullOrWhiteSpace(_reqId))
            {
                throw new RaReqBadDataEx("ReqID cannot be null or empty");
            }

            return new KeyAndRequestDataObject
            {
                CardNumber = _cardNumber,
                KeyProvider = _keyProvider,
                Profile = _profile,
                QSCD = _qscdObject,
                ReqID = _reqId,
                ReqIDInterconnections = _interconnections,
                ReqIDTwin = _reqIdTwins,
                Request = _putReqObject,
                RequestChanges = _reqChanges,
                SSCD = _sscd
            };
        }

        /// <summary>
        /// Required.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="checkExt"></param>
        /// <param name="checkEamil"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetRequest(string request, bool? checkExt = null, bool? checkEamil = null)
        {
            // Each call starts a fresh request object, so flags set by a previous SetRequest call
            // are dropped.
            _putReqObject = new PutReqRequestObject
            {
                RequestData = request
            };
            // A null flag leaves CheckExt unset instead of sending "no". For example,
            // SetRequest(data, true) gives CheckExt "yes" and no CheckEmailDisposition.
            if (checkExt.HasValue)
            {
                _putReqObject.CheckExt = checkExt.Value ? "yes" : "no";
            }
            if (checkEamil.HasValue)
            {
                _putReqObject.CheckEmailDisposition = checkEamil.Value ? "yes" : "no";
            }

            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="reqChanges"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetRequestChanges(string reqChanges)
        {
            // The builder fills only the Insert section, placing the text as its Extensions. Each
            // call replaces the previous changes.
            _reqChanges = new PutReqReqChanges
            {
                Insert = new PutRenReqInsert
                {
                    Extensions = reqChanges
                }
            };
            return this;
        }

        /// <summary>
        /// Required
        /// </summary>
        /// <param name="reqId"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetReqID(string reqId)
        {
            _reqId = reqId;
            return this;
        }

        /// <summary>
        /// Optional. Accumulated parameter, call once for every addition.
        /// </summary>
        /// <param name="reqIdInterconnection"></param>
        /// <param name="role"></param>
        /// <param name="billingType"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetReqIDInterconnection(string reqIdInterconnection, string role, string billingType = null)
        {
            // The list is created lazily, so it stays null in the built object when no
            // interconnection was added.
            if (_interconnections == null)
            {
                _interconnections = new List<ReqIdInterconnectionObject>();
            }
            // The first argument becomes PairReqId. Role and billing type are stored unchecked,
            // and billingType stays null when it is omitted.
            _interconnections.Add(new ReqIdInterconnectionObject
            {
                Role = role,
                BillingType = billingType,
                PairReqId = reqIdInterconnection
            });
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="reqIdTwin"></param>
        /// <returns></returns>
        [System.Obsolete]
        public KeyAndRequestDataBuilder SetReqIdTwins(string reqIdTwin)
        {
            _reqIdTwins = reqIdTwin;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="keyProvider"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetKeyProvider(string keyProvider)
        {
            _keyProvider = keyProvider;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="cardNumber"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetCardNumber(string cardNumber)
        {
            _cardNumber = cardNumber;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="sscd"></param>
        /// <returns></returns>
        [System.Obsolete]
        public KeyAndRequestDataBuilder SetSSCD(string sscd)
        {
            _sscd = sscd;
            return this;
        }

        /// <summary>
        /// Define type of QSCD.
        /// </summary>
        /// <param name="use">If use = true, the XML parameter is sent with value 1, otherwise with value 0. </param>
        /// <param name="id"></param>
        /// <returns></returns>
        [System.Obsolete("Use SetQscd method with enum QscdValue parameter instead")]
        public KeyAndRequestDataBuilder SetQcsd(bool use, string id = null)
        {
            // Maps true to QscdValue.IsInCard and false to QscdValue.NotInCard, with the id
            // attached as given.
            _qscdObject = new QscdObject
            {
                Id = id,
                Value = use ? QscdValue.IsInCard : QscdValue.NotInCard
            };

            return this;
        }

        /// <summary>
        /// Define type of QSCD.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="qscdId"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetQscd(QscdValue value, string qscdId = null)
        {
            // Unlike SetQcsd, this accepts any QscdValue member directly; qscdId stays null unless
            // it is given.
            _qscdObject = new QscdObject
            {
                Id = qscdId,
                Value = value
            };

            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        public KeyAndRequestDataBuilder SetProfile(string profile)
        {
            _profile = profile;
            return this;
        }
    }
}
