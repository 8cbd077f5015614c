/*
 * Collects the many values for a protocol document and returns them as one GetProtocolBodyData.
 * Values come in three kinds: plain strings stored as given, strings that first pass through
 * ApplyStylesOnText from ProtocolBaseBuilder to gain optional markup, and key-to-list dictionaries
 * for the Dn, DnIssuer, San and Eku values. Fields ending in 2 are stored apart from their
 * unnumbered pairs, and setting one never touches the other. Build checks nothing, so any value
 * never set reaches the result as null.
 */
using System.Collections.Generic;
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class GetProtocolBodyDataBuilder : ProtocolBaseBuilder
	{
		
		/// <summary>
		/// Fields from here to _serialNumber2 are filled through styled setters, so they may hold
		/// markup such as "&lt;b&gt;...&lt;/b&gt;" rather than the raw text.
		/// </summary>
		private string _certType2;
		private string _certDateTimeFrom;
		private string _certDateTimeFrom2;
		private string _certDateTimeTo;
		private string _certDateTimeTo2;
		private string _challengePassword;
		private string _date;
		private string _dateAndTime;
		private string _firmName;
		private string _locality;
		private string _raCode;
		private string _raOperator;
		private string _revokeReason;
		private string _serialNumber;
		private string _serialNumber2;
		/// <summary>
		/// The remaining string fields are stored exactly as passed, with no markup added.
		/// </summary>
		private string _address;
		private string _algorithm;
		private string _algorithm2;
		private string _certificateTransparency;
		private string _identification;
		private string _mpsv;
		private string _name;
		private string _otherDocument;
		private string _primaryDocument;
		private string _publicCertificate;
		private string _reqId;
		private string _reqId2;
		private string _secondaryDocument;
		private string _surname;
		private string _title;
		/// <summary>
		/// Each dictionary maps a key to all values given for it; the builder keeps the caller's
		/// instance, not a copy.
		/// </summary>
		private Dictionary<string, List<string>> _dn;
		private Dictionary<string, List<string>> _dn2;
		private Dictionary<string, List<string>> _dnIssuer;
		private Dictionary<string, List<string>> _dnIssuer2;
		private Dictionary<string, List<string>> _san;
		private Dictionary<string, List<string>> _san2;
		private Dictionary<string, List<string>> _eku;
		private Dictionary<string, List<string>> _eku2;
		private string _snDortelor;
		private string _serialNumberRenewal;
		private string _certTypeRenewal;
		private string _cardNumber;
		private string _psd2Role;
		private string _psd2RegName;
		private string _psd2RegId;
		private string _signer;
		private string _clientSignatureName;
		private string _operatorSignatureName;
		private string _certPolicy;
		private string _certPolicy2;
		private string _certPolicyRenewal;
		private string _oldCertCN;
		private string _oldCertSN;
		private string _oldCertNotAfter;
		private string _newCertPubKey;
		private string _certType2Renewal;
		private string _certPolicy2Renewal;

		/// <summary>
		/// Nothing to set up: every field starts null.
		/// </summary>
		public GetProtocolBodyDataBuilder()
		{
		}
		/// <summary>
		/// Each call returns a new GetProtocolBodyData from the current fields; calling Build again
		/// after more setters gives a second object with the newer values.
		/// </summary>
		public GetProtocolBodyData Build()
		{
			// Property names differ from field names in places: _operatorSignatureName goes to
			// OpraSignatureName, and SetPublishCertificate fills PublicCertificate. Keep these pairs
			// in step when renaming.
			return new GetProtocolBodyData()
			{
				Address = _address,
				SerialNumber = _serialNumber,
				Algorithm = _algorithm,
				Algorithm2 = _algorithm2,
				CardNumber = _cardNumber,
				CertDateTimeFrom = _certDateTimeFrom,
				CertDateTimeFrom2 = _certDateTimeFrom2,
				CertDateTimeTo = _certDateTimeTo,
				CertDateTimeTo2 = _certDateTimeTo2,
				CertificateTransparency = _certificateTransparency,
				CertType2 = _certType2,
				CertTypeRenewal = _certTypeRenewal,
				ChallengePassword = _challengePassword,
				Date = _date,
				DateAndTime = _dateAndTime,
				Dn = _dn,
				Dn2 = _dn2,
				DnIssuer = _dnIssuer,
				DnIssuer2 = _dnIssuer2,
				Eku = _eku,
				FirmName = _firmName,
				Identification = _identification,
				Locality = _locality,
				Mpsv = _mpsv,
				Name = _name,
				OtherDocument = _otherDocument,
				PrimaryDocument = _primaryDocument,
				PSD2RegId = _psd2RegId,
				PSD2RegName = _psd2RegName,
				PSD2Role = _psd2Role,
				PublicCertificate = _publicCertificate,
				RaCode = _raCode,
				RaOperator = _raOperator,
				ReqId = _reqId,
				ReqId2 = _reqId2,
				RevokeReason = _revokeReason,
				San = _san,
				SecondaryDocument = _secondaryDocument,
				SerialNumber2 = _serialNumber2,
				SerialNumberRenewal = _serialNumberRenewal,
				Signer = _signer,
				SnDortelor = _snDortelor,
				Surname = _surname,
				Title = _title,
				CertPolicy = _certPolicy,
				CertPolicy2 = _certPolicy2,
				CertPolicy2Renewal = _certPolicy2Renewal,
				CertPolicyRenewal = _certPolicyRenewal,
				CertType2Renewal = _certType2Renewal,
				ClientSignatureName = _clientSignatureName,
				Eku2 = _eku2,
				NewCertPubKey = _newCertPubKey,
				OldCertCN = _oldCertCN,
				OldCertNotAfter = _oldCertNotAfter,
				OldCertSN = _oldCertSN,
				OpraSignatureName = _operatorSignatureName,
				San2 = _san2,
			};
		}
		
		/// <summary>
		/// Style flags combine; for example "ABC" with FontStyles.Bold | FontStyles.Italic is
		/// stored as "&lt;i&gt;&lt;b&gt;ABC&lt;/b&gt;&lt;/i&gt;". The default FontStyles.None keeps
		/// the text unchanged.
		/// </summary>
		public GetProtocolBodyDataBuilder SetCertType2(string certType2, FontStyles style = FontStyles.None)
		{
			_certType2 = ApplyStylesOnText(certType2, style);
			return this;
		}
		/// <summary>
		/// From/To and From2/To2 are four separate fields, each styled on its own.
		/// </summary>
		public GetProtocolBodyDataBuilder SetCertDateTimeFrom(string certDateTimeFrom, FontStyles style = FontStyles.None)
		{
			_certDateTimeFrom = ApplyStylesOnText(certDateTimeFrom, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertDateTimeFrom2(string certDateTimeFrom, FontStyles style = FontStyles.None)
		{
			_certDateTimeFrom2 = ApplyStylesOnText(certDateTimeFrom, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertDateTimeTo(string certDateTimeTo, FontStyles style = FontStyles.None)
		{
			_certDateTimeTo = ApplyStylesOnText(certDateTimeTo, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertDateTimeTo2(string certDateTimeTo, FontStyles style = FontStyles.None)
		{
			_certDateTimeTo2 = ApplyStylesOnText(certDateTimeTo, style);
			return this;
		}
		/// <summary>
		/// The method name is shortened, but the value lands in _challengePassword and reaches
		/// ChallengePassword in the result, styled like the others.
		/// </summary>
		public GetProtocolBodyDataBuilder SetChallengePwd(string challengePwd, FontStyles style = FontStyles.None)
		{
			_challengePassword = ApplyStylesOnText(challengePwd, style);
			return this;
		}
		/// <summary>
		/// Date and DateAndTime are separate fields; neither is derived from the other, and the
		/// text is not parsed, only styled.
		/// </summary>
		public GetProtocolBodyDataBuilder SetDate(string date, FontStyles style = FontStyles.None)
		{
			_date = ApplyStylesOnText(date, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetDateAndTime(string dateAndTime, FontStyles style = FontStyles.None)
		{
			_dateAndTime = ApplyStylesOnText(dateAndTime, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetFirmName(string firmName, FontStyles style = FontStyles.None)
		{
			_firmName = ApplyStylesOnText(firmName, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetLocality(string locality, FontStyles style = FontStyles.None)
		{
			_locality = ApplyStylesOnText(locality, style);
			return this;
		}
		/// <summary>
		/// RA code and RA operator are both free text; no format is checked before styling.
		/// </summary>
		public GetProtocolBodyDataBuilder SetRaCode(string raCode, FontStyles style = FontStyles.None)
		{
			_raCode = ApplyStylesOnText(raCode, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetRaOperator(string raOperator, FontStyles style = FontStyles.None)
		{
			_raOperator = ApplyStylesOnText(raOperator, style);
			return this;
		}
		/// <summary>
		/// Calling a setter again replaces the stored value; styles from the earlier call are not
		/// kept.
		/// </summary>
		public GetProtocolBodyDataBuilder SetRevokeReason(string revokeReason, FontStyles style = FontStyles.None)
		{
			_revokeReason = ApplyStylesOnText(revokeReason, style);
			return this;
		}
		/// <summary>
		/// Two serial-number fields exist; SetSerialNumber2 fills the second and leaves this one as
		/// it was.
		/// </summary>
		public GetProtocolBodyDataBuilder SetSerialNumber(string serialNumber, FontStyles style = FontStyles.None)
		{
			_serialNumber = ApplyStylesOnText(serialNumber, style);
			return this;
		}
		public GetProtocolBodyDataBuilder SetSerialNumber2(string serialNumber, FontStyles style = FontStyles.None)
		{
			_serialNumber2 = ApplyStylesOnText(serialNumber, style);
			return this;
		}
		/// <summary>
		/// From here on setters take no style argument and store text as passed, so any markup must
		/// already be in it. Address is a single string, unlike the structured AddressObject used
		/// by FirmBuilder.
		/// </summary>
		public GetProtocolBodyDataBuilder SetAddress(string address)
		{
			_address = address;
			return this;
		}
		public GetProtocolBodyDataBuilder SetAlgorithm(string algorithm)
		{
			_algorithm = algorithm;
			return this;
		}
		public GetProtocolBodyDataBuilder SetAlgorithm2(string algorithm)
		{
			_algorithm2 = algorithm;
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertificateTransparency(string certificateTransparency)
		{
			_certificateTransparency = certificateTransparency;
			return this;
		}
		public GetProtocolBodyDataBuilder SetIdentification(string identification)
		{
			_identification = identification;
			return this;
		}
		/// <summary>
		/// Identification, Mpsv and the three document fields hold whatever text the caller builds;
		/// nothing is checked.
		/// </summary>
		public GetProtocolBodyDataBuilder SetMpsv(string mpsv)
		{
			_mpsv = mpsv;
			return this;
		}
		public GetProtocolBodyDataBuilder SetName(string name)
		{
			_name = name;
			return this;
		}
		public GetProtocolBodyDataBuilder SetOtherDocument(string otherDocument)
		{
			_otherDocument = otherDocument;
			return this;
		}
		public GetProtocolBodyDataBuilder SetPrimaryDocument(string primaryDocument)
		{
			_primaryDocument = primaryDocument;
			return this;
		}
		public GetProtocolBodyDataBuilder SetPublishCertificate(string publishCertificate)
		{
			_publicCertificate = publishCertificate;
			return this;
		}
		/// <summary>
		/// ReqId and ReqId2 are independent; the builder does not check that either is set.
		/// </summary>
		public GetProtocolBodyDataBuilder SetReqId(string reqId)
		{
			_reqId = reqId;
			return this;
		}
		public GetProtocolBodyDataBuilder SetReqId2(string reqId2)
		{
			_reqId2 = reqId2;
			return this;
		}
		public GetProtocolBodyDataBuilder SetSecondaryDocument(string secondaryDocument)
		{
			_secondaryDocument = secondaryDocument;
			return this;
		}
		public GetProtocolBodyDataBuilder SetSurname(string surname)
		{
			_surname = surname;
			return this;
		}
		public GetProtocolBodyDataBuilder SetTitle(string title)
		{
			_title = title;
			return this;
		}
		/// <summary>
		/// Pass a dictionary such as one from GetProtocolDictionaryBuilder; a later SetDn call
		/// replaces the whole dictionary rather than merging keys.
		/// </summary>
		public GetProtocolBodyDataBuilder SetDn(Dictionary<string, List<string>> dn)
		{
			_dn = dn;
			return this;
		}
		public GetProtocolBodyDataBuilder SetDnIssuer(Dictionary<string, List<string>> dnIssuer)
		{
			_dnIssuer = dnIssuer;
			return this;
		}
		/// <summary>
		/// Dn2 and DnIssuer2 sit beside Dn and DnIssuer; setting one pair leaves the other as it
		/// was.
		/// </summary>
		public GetProtocolBodyDataBuilder SetDn2(Dictionary<string, List<string>> dn)
		{
			_dn2 = dn;
			return this;
		}
		public GetProtocolBodyDataBuilder SetDnIssuer2(Dictionary<string, List<string>> dnIssuer)
		{
			_dnIssuer2 = dnIssuer;
			return this;
		}
		/// <summary>
		/// San and Eku follow the same rule: each call replaces the stored dictionary, and null is
		/// accepted and passed to Build as null.
		/// </summary>
		public GetProtocolBodyDataBuilder SetSan(Dictionary<string, List<string>> san)
		{
			_san = san;
			return this;
		}
		public GetProtocolBodyDataBuilder SetSan2(Dictionary<string, List<string>> san2)
		{
			_san2 = san2;
			return this;
		}
		public GetProtocolBodyDataBuilder SetEku(Dictionary<string, List<string>> eku)
		{
			_eku = eku;
			return this;
		}
		/// <summary>
		/// Eku2 is stored apart from Eku, in the same way as the other numbered dictionaries.
		/// </summary>
		public GetProtocolBodyDataBuilder SetEku2(Dictionary<string, List<string>> eku2)
		{
			_eku2 = eku2;
			return this;
		}
		/// <summary>
		/// SnDortelor and the Renewal fields below are separate from SerialNumber and CertType; setting
		/// them does not change the non-renewal values.
		/// </summary>
		public GetProtocolBodyDataBuilder SetSnDortelor(string snDortelor)
		{
			_snDortelor = snDortelor;
			return this;
		}
		/// <summary>
		/// Renewal values never fall back to the ordinary ones; an unset renewal field is null in
		/// the result.
		/// </summary>
		public GetProtocolBodyDataBuilder SetSerialNumberRenewal(string serialNumberRenewal)
		{
			_serialNumberRenewal = serialNumberRenewal;
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertTypeRenewal(string certTypeRenewal)
		{
			_certTypeRenewal = certTypeRenewal;
			return this;
		}
		/// <summary>
		/// Card number, PSD2 and signer values are stored unchecked and unstyled.
		/// </summary>
		public GetProtocolBodyDataBuilder SetCardNumber(string cardNumber)
		{
			_cardNumber = cardNumber;
			return this;
		}
		public GetProtocolBodyDataBuilder SetPSD2Role(string psd2Role)
		{
			_psd2Role = psd2Role;
			return this;
		}
		/// <summary>
		/// The parameters here are spelled with Req but fill the Reg fields, and so PSD2RegName and
		/// PSD2RegId in the result.
		/// </summary>
		public GetProtocolBodyDataBuilder SetPSD2RegName(string psd2ReqName)
		{
			_psd2RegName = psd2ReqName;
			return this;
		}
		public GetProtocolBodyDataBuilder SetPSD2RegId(string psd2ReqId)
		{
			_psd2RegId = psd2ReqId;
			return this;
		}
		public GetProtocolBodyDataBuilder SetSigner(string signer)
		{
			_signer = signer;
			return this;
		}
		/// <summary>
		/// Client and operator signature names are kept apart; one setter never fills the other.
		/// </summary>
		public GetProtocolBodyDataBuilder SetClientSignatureName (string clientSignatureName)
		{
			_clientSignatureName = clientSignatureName;
			return this;
		}
		public GetProtocolBodyDataBuilder SetOperatorSignatureName (string operatorSignatureName)
		{
			_operatorSignatureName = operatorSignatureName;
			return this;
		}
		/// <summary>
		/// CertPolicy, CertPolicy2 and the two Renewal policies are four independent fields.
		/// </summary>
		public GetProtocolBodyDataBuilder SetCertPolicy(string certPolicy)
		{
			_certPolicy = certPolicy;
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertPolicy2(string certPolicy)
		{
			_certPolicy2 = certPolicy;
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertPolicyRenewal(string certPolicyRenewal)
		{
			_certPolicyRenewal = certPolicyRenewal;
			return this;
		}
		/// <summary>
		/// The OldCert values and NewCertPubKey are plain strings; dates and keys are not parsed or
		/// reformatted here.
		/// </summary>
		public GetProtocolBodyDataBuilder SetOldCertCN(string oldCertCN)
		{
			_oldCertCN = oldCertCN;
			return this;
		}
		public GetProtocolBodyDataBuilder SetOldCertSN(string oldCertSN)
		{
			_oldCertSN = oldCertSN;
			return this;
		}
		public GetProtocolBodyDataBuilder SetOldCertNotAfter(string oldCertNotAfter)
		{
			_oldCertNotAfter = oldCertNotAfter;
			return this;
		}
		public GetProtocolBodyDataBuilder SetNewCertPubKey(string newCertPubKey)
		{
			_newCertPubKey = newCertPubKey;
			return this;
		}
		/// <summary>
		/// Like the other Renewal setters, these fill their own fields and leave CertType2 and
		/// CertPolicy2 unchanged.
		/// </summary>
		public GetProtocolBodyDataBuilder SetCertType2Renewal(string certType2Renewal)
		{
			_certType2Renewal = certType2Renewal;
			return this;
		}
		public GetProtocolBodyDataBuilder SetCertPolicy2Renewal(string certPolicy2Renewal)
		{
			_certPolicy2Renewal = certPolicy2Renewal;
			return this;
		}
	}
}
