using System.Threading.Tasks;
using RAConnection.IdP.Identification;

namespace RAConnection.Abstraction
{
    /// <summary>
    /// Connector to the identity provider.
    /// </summary>
    public interface IIdPConnector
    {
        public Task IdentifyApplicantAsync(IdentificationReq identificationReq);
    }
}
