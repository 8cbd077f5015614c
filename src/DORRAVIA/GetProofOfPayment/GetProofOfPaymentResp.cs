/*
 * Maps the OK root into price, VAT and the decoded proof, and decides from the price whether a
 * proof should be present.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    [XmlRoot("OK")]
    public class GetProofOfPaymentResp
    {
        public GetProofOfPaymentResp()
        {
            // Sets an empty price first, so Price is not null before deserialization. A response
            // without a Price element keeps this empty one.
            Price = new DorraviaPriceObject();
        }
        [XmlElement("Price")]
        public DorraviaPriceObject Price { get; set; }

        [XmlElement("Vat")]
        public DorraviaVatObject Vat { get; set; }

        [XmlElement("Proof")]
        public ProofOfPayment Proof { get; set; }

        public bool ShouldHaveProof
        {
            get
            {
                // Parses WithoutVatPrice with any number style and the invariant culture. "12.50"
                // gives true, while "0", a negative amount, unparsable text or a null Price gives
                // false.
                return double.TryParse(
                    Price?.WithoutVatPrice,
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out var price)
                    && price > 0;
            }
        }
    }
}
