/*
 * Collects a firm's name, address and IC, DIC and ICDPH identifiers through chained setters and
 * turns them into a FirmObject for the sale-hardware request; only name and address are checked.
 */
using RAConnection.DORRAVIA.PutSaleHardware;
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class FirmBuilder
	{
		private string _name { get; set; }
		private RAConnection.CA.PutReq.AddressObject _address { get; set; }
		private string _ic { get; set; }
		private string _dic { get; set; }
		private string _icdph { get; set; }
		
		public RAConnection.DORRAVIA.PutSaleHardware.FirmObject Build()
		{
			// Name must hold a non-blank value and address must be set; IC, DIC and ICDPH may stay
			// null and are copied as they are.
			if (string.IsNullOrWhiteSpace(_name)) throw new RaReqBadDataEx($"Name is required");
			if (_address == null) throw new RaReqBadDataEx($"Address is required");
			return new FirmObject()
			{
				Name = _name,
				Address = _address,
				IC = _ic,
				DIC = _dic,
				ICDPH = _icdph
			};
		}

		public FirmBuilder SetName(string name)
		{
			_name = name;
			return this;
		}
		public FirmBuilder SetAddress(AddressObject address)
		{
			_address = address;
			return this;
		}
		public FirmBuilder SetIC(string ic)
		{
			_ic = ic;
			return this;
		}
		public FirmBuilder SetDIC(string dic)
		{
			_dic = dic;
			return this;
		}
		public FirmBuilder SetICDPH(string icdph)
		{
			_icdph = icdph;
			return this;
		}
	}
}
