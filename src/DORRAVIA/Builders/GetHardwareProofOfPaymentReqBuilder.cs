/*
 * Wraps a sale-hardware id in the request object for a hardware proof of payment; Build throws
 * RaReqBadDataEx if the id was never set or is blank.
 */
using RAConnection.DORRAVIA.GetProofOfPayment;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class GetHardwareProofOfPaymentReqBuilder
	{
		private string _saleHardwareId;
		
		public GetHardwareProofOfPaymentObject Build()
		{
			if (string.IsNullOrWhiteSpace(_saleHardwareId)) throw new RaReqBadDataEx($"SaleHardwareId is required");
			return new GetHardwareProofOfPaymentObject()
			{
				SaleHardwareId = _saleHardwareId
			};
		}

		public GetHardwareProofOfPaymentReqBuilder SetSaleHardwareId(string saleHardwareId)
		{
			_saleHardwareId = saleHardwareId;
			return this;
		}
	}
}
