/*
 * Assembles a PutSaleHardwareReq from hardware items, a pay parent id, a payment type and buyer
 * data. Build requires all four and reports a missing one with ArgumentException, unlike the
 * RaReqBadDataEx used by the other builders.
 */
using System;
using System.Collections.Generic;
using RAConnection.CA.PutReq;
using HardwareObject = RAConnection.DORRAVIA.PutSaleHardware.HardwareObject;

namespace RAConnection.DORRAVIA.Builders
{
	public class PutSaleHWReqBuilder
	{
		private List<HardwareObject> _saleHardware;
		private string _payParentID;
		/// <summary>
		/// Nullable so Build can tell an unset payment type apart from the enum's default value.
		/// </summary>
		private BillingDataPaymentType? _paymentType;
		private DORRAVIA.PutSaleHardware.BuyerDataObject _buyerData;
		
		public DORRAVIA.PutSaleHardware.PutSaleHardwareReq Build()
		{
			// Checks run in this order and stop at the first missing value.
			if (_saleHardware == null || _saleHardware.Count == 0) throw new ArgumentException($"SaleHardware is required");
			if (string.IsNullOrWhiteSpace(_payParentID)) throw new ArgumentException($"PayParentID is required");
			if (_paymentType == null) throw new ArgumentException($"PaymentType is required");
			if (_buyerData == null) throw new ArgumentException($"BuyerData is required");
			return new DORRAVIA.PutSaleHardware.PutSaleHardwareReq()
			{
				SaleHardware = _saleHardware,
				PayParentID = _payParentID,
				PaymentType = _paymentType.Value,
				BuyerData = _buyerData
			};
		}

		/// <summary>
		/// Appends one item per call and creates the list on first use, so earlier items are kept
		/// rather than replaced.
		/// </summary>
		public PutSaleHWReqBuilder SetAddSaleHardware(HardwareObject hw)
		{
			if (_saleHardware == null) _saleHardware = new List<HardwareObject>();
			_saleHardware.Add(hw);
			return this;
		}
		public PutSaleHWReqBuilder SetPayParentID(string payParentID)
		{
			_payParentID = payParentID;
			return this;
		}
		public PutSaleHWReqBuilder SetPaymentType(BillingDataPaymentType paymentType)
		{
			_paymentType = paymentType;
			return this;
		}
		public PutSaleHWReqBuilder SetBuyerData(DORRAVIA.PutSaleHardware.BuyerDataObject buyerData)
		{
			_buyerData = buyerData;
			return this;
		}
	}
}
