/*
 * Request holding one Request string; it has no serializer attributes, so default names apply.
 */
namespace RAConnection.DORRAVIA.GetQSCD
{
    public class GetQscdIdReq
    {
        public string Request { get; set; }
    }
}
