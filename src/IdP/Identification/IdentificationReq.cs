/*
 * Request body that wraps one user-data object under a UserData element; the constructor does no
 * checks of its own.
 */
using System.Xml.Serialization;

namespace RAConnection.IdP.Identification
{
    public class IdentificationReq
    {
        // Parameterless constructor is required for XML deserialization
        private IdentificationReq(){}

        public IdentificationReq(IdentificationUserDataObject userData)
        {
            UserData = userData;
        }

        public IdentificationUserDataObject UserData { get; set; }
    }
}
