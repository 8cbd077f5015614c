/*
 * Holds one GetCertHolderDocument as the request's only data.
 */
namespace RAConnection.DORRAVIA.GetCertHolderData
{
    public class GetCertHolderReq
    {
        public GetCertHolderDocument Document { get; set; }
    }
}
