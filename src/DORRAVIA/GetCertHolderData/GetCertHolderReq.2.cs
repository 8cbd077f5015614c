/*
 * Request body holding a single identity document.
 */
namespace RAConnection.DORRAVIA.GetCertHolderData
{
    public class GetCertHolderReq
    {
        public GetCertHolderDocument Document { get; set; }
    }
}
