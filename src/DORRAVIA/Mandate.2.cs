/*
 * Groups pay parent configurations under a mandate id and name; the parameterless constructor
 * starts with an empty list.
 */
using System.Collections.Generic;

namespace RAConnection.DORRAVIA
{
    public class Mandate
    {
        public Mandate()
        {
            Payparents = new List<PayParentConfig>();
        }

        /// <summary>
        /// Stores the given list as is, so a null argument leaves Payparents null, unlike the
        /// parameterless constructor.
        /// </summary>
        public Mandate(string mandateId, string mandateName, IList<PayParentConfig> payparents)
        {
            MandateId = mandateId;
            MandateName = mandateName;
            Payparents = payparents;
        }

        /// <summary>
        /// Id mandatu 001
        /// </summary>
        public string MandateId { get; set; }

        /// <summary>
        /// Jméno mandatu
        /// </summary>
        public string MandateName { get; set; }

        public IList<PayParentConfig> Payparents { get; set; }
    }
}
