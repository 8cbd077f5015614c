/*
 * Has no members, so an instance holds no data of its own.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.EPaper
{
    public sealed class GetQrCodeReq
    {
    }
}
