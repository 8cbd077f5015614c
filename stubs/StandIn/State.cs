// Part of the stand-in (see StandInServer.cs): the state that more than one channel reads.
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace StandIn;

/// <summary>A certificate request that the CA channel keeps under its ReqID.</summary>
public sealed class CaRequest
{
    public string ReqId { get; init; }
    public int RaId { get; init; }
    /// <summary>The putreq or putrenreq Body as received; null while the id is only handed out.</summary>
    public XElement Body { get; set; }
    public bool Cancelled { get; set; }
    /// <summary>The certificate issued from the request's PKCS#10, once issued.</summary>
    public X509Certificate2 Certificate { get; set; }
    public bool Revoked { get; set; }
}

/// <summary>A message of the RA-info channel, made from the stand-in's own events.</summary>
public sealed class RaMessage
{
    public int Id { get; init; }
    public int RaId { get; init; }
    public bool Urgent { get; init; }
    public string Title { get; init; }
    public string Text { get; init; }
    public DateTime Time { get; init; }
    public bool Read { get; set; }
}

public sealed partial class StandInServer
{
    /// <summary>Requests by ReqID, from the id that getreqid hands out on.</summary>
    public Dictionary<string, CaRequest> CaRequests { get; } = new();

    public List<RaMessage> Messages { get; } = new();

    void AddMessage(int raId, bool urgent, string title, string text) =>
        Messages.Add(new RaMessage { Id = Messages.Count + 1, RaId = raId, Urgent = urgent, Title = title, Text = text, Time = DateTime.Now });
}
