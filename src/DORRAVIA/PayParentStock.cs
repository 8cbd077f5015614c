/*
 * Holds a pay parent's id, name, VAT country and rate, billing details and the hardware it sells;
 * the hardware list starts empty.
 */
using System.Collections.Generic;

namespace RAConnection.DORRAVIA
{
    public class PayParentStock
    {
        public PayParentStock()
        {
            SaleHardware = new List<Hardware>();
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string VatCountry { get; set; }

        public double VatValue { get; set; }

        public BillingData BillingInfo { get; set; }

        public IList<Hardware> SaleHardware { get; set; }
    }
}
