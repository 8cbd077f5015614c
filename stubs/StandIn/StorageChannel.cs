// Part of the stand-in (see StandInServer.cs): the storage channel (StorageRaCom). It keeps the
// documents of PutCertificateRequest and PutCertificateAgreement under the request id.
using System.Xml.Linq;

namespace StandIn;

/// <summary>A Document element as the storage channel received it.</summary>
public sealed record StoredDocument(string Type, string FileFormat, string Data, string Signature);

public sealed partial class StandInServer
{
    /// <summary>Stored documents by ReqId, in the order they arrived.</summary>
    public Dictionary<string, List<StoredDocument>> StoredDocuments { get; } = new();

    partial void RegisterStorage()
    {
        Serve("StorageRaCom", "TestConnection", false, _ => null);
        Serve("StorageRaCom", "PutCertificateRequest", true, StorageStore);
        Serve("StorageRaCom", "PutCertificateAgreement", true, StorageStore);
    }

    object StorageStore(Call call)
    {
        var reqId = call.Required("ReqId");
        call.Required("CertType");
        if (call.Body.Element("OperatorCertificate") == null)
            throw new StandInError("400", "Missing OperatorCertificate", "OperatorCertificate");
        var documents = call.Body.Elements("Document")
            .Select(d => new StoredDocument((string)d.Attribute("type"), (string)d.Attribute("fileFormat"), (string)d.Element("Data"), (string)d.Element("Signature")))
            .ToList();
        if (documents.Count == 0 || documents.Any(d => string.IsNullOrWhiteSpace(d.Type) || string.IsNullOrWhiteSpace(d.Data)))
            throw new StandInError("400", "Missing Document type or Data", "Document");
        var raId = call.RequiredRaId();
        if (!StoredDocuments.TryGetValue(reqId, out var stored))
            StoredDocuments[reqId] = stored = new();
        stored.AddRange(documents);
        AddMessage(raId, false, "Documents stored", $"Request {reqId}: {string.Join(", ", documents.Select(d => d.Type))}");
        return null;
    }
}
