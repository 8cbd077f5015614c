using RAConnection.Exceptions;
using System.ComponentModel;
using System.Security;
using System.Text;

namespace RAConnection.XML.DORRAVIA
{
    /// <summary>
    /// Payparentresponse body
    /// </summary>
	public class GetPayParentsBodyObject
	{
		/// <summary>
		/// The ToString output writes this value by its member name, so it sends either Q or S.
		/// </summary>
		public enum CertIdentification
		{
			/// <summary>
			/// Means database identification from qualified certificate
			/// </summary>
			Q,

			/// <summary>
			/// Means database identification from test certificates attributes
			/// </summary>
			S
		}




		/// <summary>
		/// Request type 
		/// </summary>
		public string Request { get; set; }

		/// <summary>
		/// id of request
		/// </summary>
		public string ReqId { get; set; }



		/// <summary>
		/// Recomended is q <see cref="CertIdentification.Q"/>  
		/// Points to the identification database. Database identification is derived from the RAO, OPRA or PROV certificate.
        /// </summary>
		public CertIdentification ReqDb { get; set; }


		/// <summary>
		/// Shoul be null if <see cref="ReqDbMaster"/> is null. Otherwise should be provided.
		/// Must be of the same value as ReqId
		/// Identifier of request designated as master . It should only be filled in if identification is after the certificate is issued
		/// </summary>
		public string ReqIdMaster { get; set; }

		/// <summary>
		/// Shoul be null if <see cref="ReqIdMaster"/> is null. Otherwise should be provided.
		/// Points to the identification database. Database identification is derived from the RAO, OPRA or PROV certificate.
		/// </summary>
		public CertIdentification? ReqDbMaster { get; set; }

        /// <summary>
        /// AutCert : --implicit value for now-- 
        /// AutAtrCert with attribute === implicit value for now ---
        /// HandCert HandAtrCert
        /// </summary>
        public string CertType{ get; set; }

		/// <summary>
		/// Required when sin certificate is on a card. This is the id of mandate. <see cref="GetCert4CardBody.MandateId"/>
		/// </summary>
		public string MandateId { get; set; }

		/// <summary>
		/// Recombended 365
		/// </summary>
		[DefaultValue(365)]
		public int CertValidity {get; set;}


		/// <summary>
		/// Recomended false
		/// </summary>
		[DefaultValue(false)]
		public bool IsNextCert { get; set;}


		/// <summary>
		/// Card id. Required if <see cref="CertType"/> is HandCert HandAtrCert
		/// </summary>
		public string CardId { get; set; }

		/// <summary>
		/// Recomended. Required if certype is NextCert or NextCertAtr
		/// Certificate serial number of the previous certificate. Information service IVS KI - applicants
		/// </summary>
		public string PreviousCertSn { get; set; }

		/// <summary>
		/// Recomended true
		/// </summary>
		[DefaultValue(true)]
		public bool Hiearchical { get; set; }



		/// <summary>
		/// Optional. Allowes to identify CertProfile. 
		/// 
		/// Applicant certificate is chosen by these attributes -> CertIssuer identifies OU in CN - if autCert (and AutAtrCert) and also Comment
		/// 
		/// </summary>
		public string CertIssuer { get; set; }


		/// <summary>
		/// Optional. Allowes to identify CertProfile.
		/// The only way to identify CertProfile for HandCert is by CertPolicy.
		/// Otherwise if different card types see same CA, they will use same CertProfile for HandCert. Default ca puts priority to qualified certificate for HandCert at Issuing part.
		/// For AutCert and AutAtrCert It is recommended to fill PolicyOID. Helps to identify CertProfile for more precise.
		/// </summary>
		public string CertPolicy { get; set; }




		/// <summary>
		/// Required
		/// </summary>
		public string PayParentId { get; set; }

		/// <summary>
		/// Builds the body by hand instead of using XmlSerializer, so element names differ from
		/// property names, for example Mandate, Validity, FirstOrNext and PayParentID. String values
		/// are XML-escaped.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<Body>");
			sb.Append($"<Request>{SecurityElement.Escape(Request)}</Request>");
			sb.Append($"<ReqId>{SecurityElement.Escape(ReqId)}</ReqId>");
			sb.Append($"<ReqDb>{ReqDb}</ReqDb>");
            // Optional elements are left out when they are null or whitespace. Request, ReqId,
            // ReqDb, CertType and Validity are always written, even when empty.
            if (!string.IsNullOrWhiteSpace(ReqIdMaster))
            {
				sb.Append($"<ReqIdMaster>{SecurityElement.Escape(ReqIdMaster)}</ReqIdMaster>");
			}
            // ReqDbMaster is written whenever it has a value, independent of whether ReqIdMaster
            // is present.
            if (ReqDbMaster.HasValue)
            {
				sb.Append($"<ReqDbMaster>{ReqDbMaster}</ReqDbMaster>");
			}
			sb.Append($"<CertType>{SecurityElement.Escape(CertType)}</CertType>");
            if (!string.IsNullOrWhiteSpace(MandateId))
            {
				sb.Append($"<Mandate>{SecurityElement.Escape(MandateId)}</Mandate>");
			}
			// DefaultValue only affects serializers and designers. A newly constructed object
			// still has 0 here and false in Hiearchical, not the 365 and true the attributes
			// suggest.
			sb.Append($"<Validity>{CertValidity}</Validity>");
			// The bool is sent as 1 or 0, not as true or false.
			sb.Append($"<FirstOrNext>{(IsNextCert ? "1" : "0")}</FirstOrNext>");
			if (!string.IsNullOrWhiteSpace(CardId))
			{
				sb.Append($"<CardId>{SecurityElement.Escape(CardId)}</CardId>");
			}
            if (!string.IsNullOrWhiteSpace(PreviousCertSn))
            {
				sb.Append($"<PreviousCertSn>{SecurityElement.Escape(PreviousCertSn)}</PreviousCertSn>");
			}            
            // The element carries no value; its presence alone expresses the true value.
            if (Hiearchical)
            {
				sb.Append("<Hierarchical></Hierarchical>");
			}
            if (!string.IsNullOrWhiteSpace(CertIssuer))
            {
				sb.Append($"<CertIssuer>{SecurityElement.Escape(CertIssuer)}</CertIssuer>");
			}
            if (!string.IsNullOrWhiteSpace(CertPolicy))
            {
				sb.Append($"<CertPolicy>{SecurityElement.Escape(CertPolicy)}</CertPolicy>");
			}
            if (!string.IsNullOrWhiteSpace(PayParentId))
            {
				sb.Append($"<PayParentID>{SecurityElement.Escape(PayParentId)}</PayParentID>");
			}
			sb.Append("</Body>");

			return sb.ToString();
		}
	}
}
