// Part of the stand-in (see StandInServer.cs): the RA-info channel (RainfoRaCom). It serves the
// stand-in's own Messages (State.cs) of the caller's RA id; Title and Text go out as Base64.
using System.Text;
using System.Xml.Linq;

namespace StandIn;

public sealed partial class StandInServer
{
    partial void RegisterRaInfo()
    {
        Serve("RainfoRaCom", "TestConnection", false, _ => null);
        Serve("RainfoRaCom", "GetUnreadMessage", true, call =>
            RaInfoMessages(call).Where(m => !m.Read).Select(m => RaInfoMessage(m)).ToList());
        Serve("RainfoRaCom", "GetHistory", true, call =>
            RaInfoMessages(call).Select(m => RaInfoMessage(m, new XElement("DispalyTime", m.Time.ToString("yyyy-MM-dd HH:mm:ss")))).ToList());
        Serve("RainfoRaCom", "ConfirmReadMessage", true, call =>
        {
            var id = call.Required("Id");
            var message = RaInfoMessages(call).FirstOrDefault(m => m.Id.ToString() == id)
                ?? throw new StandInError("404", "Unknown message id", id);
            message.Read = true;
            return null;
        });
    }

    IEnumerable<RaMessage> RaInfoMessages(Call call)
    {
        var raId = call.RequiredRaId();
        return Messages.Where(m => m.RaId == raId);
    }

    static XElement RaInfoMessage(RaMessage m, XElement more = null) =>
        new("Message", new XAttribute("id", m.Id), new XElement("Urgent", m.Urgent),
            new XElement("Title", Convert.ToBase64String(Encoding.UTF8.GetBytes(m.Title))),
            new XElement("Text", Convert.ToBase64String(Encoding.UTF8.GetBytes(m.Text))), more);
}
