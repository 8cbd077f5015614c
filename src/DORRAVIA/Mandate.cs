/*
 * Groups a mandate id and name with its pay parent configurations. The parameterless constructor
 * starts an empty list, while the other constructor keeps whatever list it is given, including
 * null.
 */
using System.Collections.Generic;

namespace RAConnection.DORRAVIA
{
    public class Mandate
    {
        public Mandate(){
            Payparents = new List<PayParentConfig>(); 
        }
        public Mandate(string mandateId, string mandateName, IList<PayParentConfig> payparents)
        {
            MandateId = mandateId;
            MandateName = mandateName;
            Payparents = payparents;
        }

        public string MandateId { get; set; }
        public string MandateName { get; set; }
        public IList<PayParentConfig> Payparents { get; set; }
    }
}
