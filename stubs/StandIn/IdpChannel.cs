// Part of the stand-in (see StandInServer.cs): the identity provider channel (IdPRaCom). It
// records each identification under its document and refuses a document that it has already
// identified under another name.
using System.Xml.Linq;

namespace StandIn;

public sealed partial class StandInServer
{
    /// <summary>Identified UserData elements by document ("type country number").</summary>
    public Dictionary<string, XElement> Identifications { get; } = new();

    partial void RegisterIdp() => Serve("IdPRaCom", "Identification", true, call =>
    {
        var user = call.Body?.Element("UserData") ?? throw new StandInError("400", "Missing UserData", "UserData");
        string Need(string name) => string.IsNullOrWhiteSpace((string)user.Element(name))
            ? throw new StandInError("400", $"Missing {name}", name) : (string)user.Element(name);
        var person = $"{Need("Name")} {Need("Surname")}";
        var document = user.Element("Document");
        if (string.IsNullOrWhiteSpace(document?.Value))
            throw new StandInError("400", "Missing Document", "Document");
        var key = $"{(string)document.Attribute("type")} {(string)document.Attribute("country")} {document.Value}";
        if (Identifications.TryGetValue(key, out var known) && $"{(string)known.Element("Name")} {(string)known.Element("Surname")}" != person)
            throw new StandInError("409", "Document already identified under another name", key);
        var raId = call.RequiredRaId();
        Identifications[key] = user;
        AddMessage(raId, false, "Applicant identified", $"{person}, {key}");
        return null;
    });
}
