// STAND-IN, not a real server. The certification authority, billing CA, storage, identity provider
// and RA-info servers cannot be had here, so this one plain loopback program answers the requests
// that the RAConnection library sends, computed from those requests and from what earlier requests
// stored in memory. Each channel lives in its own file (CaChannel.cs, ...).
using System.Formats.Asn1;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace StandIn;

/// <summary>An answer with status="error"; thrown by a handler for what it cannot serve.</summary>
public sealed class StandInError(string code, string message, string data = null) : Exception(message)
{
    public string Code { get; } = code;
    public string ErrorData { get; } = data;
}

/// <summary>One request as the stand-in read it.</summary>
public sealed class Call
{
    public XElement Header { get; init; }
    public XElement Body { get; init; }
    public string Type { get; init; }
    public string SubType { get; init; }
    /// <summary>Signer certificate of a verified SignedData request, else null.</summary>
    public X509Certificate2 Signer { get; init; }
    /// <summary>RA id from the unsigned attribute 1.3.6.1.4.1.23624.4.4, else null.</summary>
    public int? RaId { get; init; }

    /// <summary>Text of a body child element; a missing or blank one is an error answer.</summary>
    public string Required(string name)
    {
        var value = (string)Body?.Element(name);
        if (string.IsNullOrWhiteSpace(value))
            throw new StandInError("400", $"Missing {name}", name);
        return value;
    }

    public int RequiredRaId() => RaId ?? throw new StandInError("401", "RA id attribute missing");
}

public sealed partial class StandInServer : IDisposable
{
    const string SignedDataOid = "1.2.840.113549.1.7.2", DataOid = "1.2.840.113549.1.7.1", RaIdOid = "1.3.6.1.4.1.23624.4.4";

    readonly HttpListener _listener = new();
    readonly Dictionary<(string Type, string SubType), (bool Signed, Func<Call, object> Handle)> _handlers = new();
    readonly object _lock = new();

    /// <summary>The stand-in's own CA certificate with its key, made at start.</summary>
    public X509Certificate2 CaCertificate { get; }
    /// <summary>RA ids that each operator certificate (by thumbprint) has signed for.</summary>
    public Dictionary<string, SortedSet<int>> OperatorRas { get; } = new();

    public string Url { get; }
    /// <summary>Test-only: while set, every request is answered with an error, as by a server that is down.</summary>
    public bool Unavailable { get; set; }

    public StandInServer(int port)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Url = $"http://{IPAddress.Loopback}:{port}/";
        _listener.Prefixes.Add(Url);
        using var key = RSA.Create(2048);
        var req = new CertificateRequest("CN=Stand-in CA, O=Stand-in", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
        CaCertificate = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5));
        RegisterCa();
        RegisterDorravia();
        RegisterStorage();
        RegisterIdp();
        RegisterRaInfo();
    }

    partial void RegisterCa();
    partial void RegisterDorravia();
    partial void RegisterStorage();
    partial void RegisterIdp();
    partial void RegisterRaInfo();

    /// <summary>Registers the handler of one Type/SubType. It returns the content of the OK element.</summary>
    void Serve(string type, string subType, bool signed, Func<Call, object> handle) =>
        _handlers[(type, subType ?? "")] = (signed, handle);

    public void Start()
    {
        _listener.Start();
        _ = Task.Run(LoopAsync);
    }

    async Task LoopAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Respond(ctx));
        }
    }

    void Respond(HttpListenerContext ctx)
    {
        string text;
        using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            text = reader.ReadToEnd();
        var encoding = Encoding.UTF8;
        XElement body;
        try
        {
            var call = Read(text);
            if (call.SubType == "getcert")
                encoding = Encoding.GetEncoding(1250);
            object content;
            lock (_lock)
            {
                if (call.Signer != null && call.RaId != null)
                {
                    if (!OperatorRas.TryGetValue(call.Signer.Thumbprint, out var ras))
                        OperatorRas[call.Signer.Thumbprint] = ras = new SortedSet<int>();
                    ras.Add(call.RaId.Value);
                }
                if (Unavailable)
                    throw new StandInError("503", "Service unavailable");
                if (!_handlers.TryGetValue((call.Type, call.SubType ?? ""), out var handler))
                    throw new StandInError("404", $"Unknown request {call.Type}/{call.SubType}");
                if (handler.Signed && call.Signer == null)
                    throw new StandInError("403", "Request must be signed");
                content = handler.Handle(call);
            }
            body = new XElement("Body", new XAttribute("status", "OK"), new XElement("OK", content));
        }
        catch (StandInError e)
        {
            body = Error(e.Code, e.Message, e.ErrorData);
        }
        catch (Exception e) when (e is CryptographicException or FormatException or System.Xml.XmlException or AsnContentException)
        {
            body = Error("400", "Unreadable request: " + e.Message, null);
        }
        var answer = new XDocument(new XDeclaration("1.0", encoding.WebName, null), new XElement("DORTELOR", new XElement("Answer", body)));
        var bytes = encoding.GetBytes(answer.Declaration + answer.ToString(SaveOptions.DisableFormatting));
        ctx.Response.ContentType = "text/xml; charset=" + encoding.WebName;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
    }

    static XElement Error(string code, string message, string data) =>
        new("Body", new XAttribute("status", "error"),
            new XElement("Error", new XElement("Code", code), new XElement("Message", message), new XElement("Data", data ?? "")));

    /// <summary>
    /// Reads bare XML, or PEM-armoured CMS: data (unsigned) or SignedData, whose signature is
    /// checked against the certificate inside and whose first signer may carry the RA id.
    /// </summary>
    static Call Read(string text)
    {
        X509Certificate2 signer = null;
        int? raId = null;
        string xml;
        if (text.TrimStart().StartsWith("<"))
        {
            xml = text;
        }
        else
        {
            var pem = text.Replace("-----BEGIN PKCS7-----", "").Replace("-----END PKCS7-----", "");
            var der = Convert.FromBase64String(pem);
            var contentType = ReadContentType(der, out var content);
            if (contentType == DataOid)
            {
                xml = Encoding.UTF8.GetString(new AsnReader(content, AsnEncodingRules.BER).ReadOctetString());
            }
            else if (contentType == SignedDataOid)
            {
                var cms = new SignedCms();
                cms.Decode(der);
                var info = cms.SignerInfos[0];
                try { info.CheckSignature(true); }
                catch (CryptographicException) { throw new StandInError("403", "Bad signature"); }
                signer = info.Certificate;
                foreach (var attribute in info.UnsignedAttributes)
                    if (attribute.Oid.Value == RaIdOid)
                        raId = (int)new AsnReader(attribute.Values[0].RawData, AsnEncodingRules.DER).ReadInteger();
                xml = Encoding.UTF8.GetString(cms.ContentInfo.Content);
            }
            else
            {
                throw new StandInError("400", "Unknown PKCS#7 content type " + contentType);
            }
        }
        var request = XDocument.Parse(xml).Root?.Element("Request") ?? throw new StandInError("400", "No DORTELOR/Request");
        var header = request.Element("Header") ?? throw new StandInError("400", "No Header");
        return new Call
        {
            Header = header,
            Body = request.Element("Body"),
            Type = (string)header.Element("Type"),
            SubType = (string)header.Element("SubType"),
            Signer = signer,
            RaId = raId,
        };
    }

    /// <summary>ContentInfo ::= SEQUENCE { contentType OID, content [0] EXPLICIT ANY }.</summary>
    static string ReadContentType(byte[] der, out ReadOnlyMemory<byte> content)
    {
        var seq = new AsnReader(der, AsnEncodingRules.BER).ReadSequence();
        var oid = seq.ReadObjectIdentifier();
        content = seq.ReadSequence(new Asn1Tag(TagClass.ContextSpecific, 0)).ReadEncodedValue();
        return oid;
    }

    public void Dispose()
    {
        _listener.Close();
        CaCertificate.Dispose();
    }
}
