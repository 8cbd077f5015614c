// Part of the stand-in (see StandInServer.cs): the certification-authority channel, Type racom and
// the bare-XML Type getcert4card. Ids and serial numbers come from counters, certificates are issued
// from the stored PKCS#10 and signed with CaCertificate; nothing is canned.
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace StandIn;

public sealed partial class StandInServer
{
    int _lastReqId, _lastSerial;

    /// <summary>Decimal serial number, the form the library sends as CertSN/RenewalCertSN.</summary>
    public static string SerialOf(X509Certificate2 certificate) => new BigInteger(certificate.GetSerialNumber(), isUnsigned: true).ToString();

    /// <summary>
    /// The key digest getcert4card compares: the hash (by the Digests algorithm OID) of the
    /// certificate's public key bits, the data the SHA-1 Subject Key Identifier is made from.
    /// </summary>
    static string KeyDigestOf(X509Certificate2 certificate, HashAlgorithmName hash) =>
        Convert.ToHexString(CryptographicOperations.HashData(hash, certificate.PublicKey.EncodedKeyValue.RawData));

    partial void RegisterCa()
    {
        Serve("racom", "testcon", false, call =>
        {
            call.Required("TestedSystem");
            // The stand-in is up, so every system asked about answers OK.
            return call.Body.Elements("TestedSystem").Select(s => new XElement("TestedSystem", new XAttribute("status", "OK"), s.Value)).ToArray();
        });
        Serve("racom", "getprovcert", false, _ => new XElement("DORTELOR", new XElement("Root",
            new XAttribute("short_name", CaCertificate.GetNameInfo(X509NameType.SimpleName, false)), new XElement("PEM", CaCertificate.ExportCertificatePem()))));
        Serve("racom", "getreqid", true, call =>
        {
            var raId = call.RequiredRaId();
            var id = (++_lastReqId).ToString();
            CaRequests[id] = new CaRequest { ReqId = id, RaId = raId };
            return new XElement("ReqID", id);
        });
        Serve("racom", "putreq", true, call => StoreRequest(call));
        Serve("racom", "putrenreq", true, call =>
        {
            var sn = (string)call.Body?.Element("CertificateProperties")?.Element("RenewalCertSN");
            if (BySerial(sn) == null)
                throw new StandInError("404", $"No certificate with serial number {sn}", sn);
            return StoreRequest(call);
        });
        Serve("racom", "getcert", true, call =>
        {
            var r = ByIdentifier(call);
            if (r.Cancelled)
                return new[] { ReqIdElement(r, "rejected"), new XElement("ReqRejectReason", new XElement("CA", new XAttribute("code", "cancelled"), $"Request {r.ReqId} was cancelled")) };
            if (r.Body == null)
                return ReqIdElement(r, "inprocess");
            if (r.Certificate == null)
            {
                r.Certificate = Issue(r);
                AddMessage(r.RaId, false, "Certificate issued", $"Request {r.ReqId}: certificate {SerialOf(r.Certificate)} issued to {r.Certificate.Subject}");
            }
            return new[]
            {
                ReqIdElement(r, "certissued"),
                new XElement("Certificate", new XElement("PEM", r.Certificate.ExportCertificatePem()), BillingType(r), r.Body.Element("BillingData")?.Element("PayParentID")),
                new XElement("ReqMessage", new XAttribute("type", "info"), $"Certificate {SerialOf(r.Certificate)} issued to {r.Certificate.Subject}"),
            };
        });
        Serve("racom", "cancelreq", true, call =>
        {
            var r = Find(call.Required("ReqID"));
            if (r.Certificate != null)
                throw new StandInError("409", $"Request {r.ReqId} already has a certificate", r.ReqId);
            r.Cancelled = true;
            return null;
        });
        Serve("racom", "getsavereq", true, call =>
        {
            var r = Find(call.Required("ReqFileID"));
            return new XElement("Request", r.Body?.ToString(SaveOptions.DisableFormatting) ?? throw new StandInError("404", $"No request stored under {r.ReqId}", r.ReqId));
        });
        Serve("racom", "revokecert", true, call =>
        {
            var sn = call.Required("CertSN");
            var r = BySerial(sn) ?? throw new StandInError("404", $"No certificate with serial number {sn}", sn);
            if ((string)r.Body.Element("CertificateProperties")?.Element("CertChallengePassword") != (string)call.Body.Element("CertChallengePassword"))
                throw new StandInError("403", "Challenge password does not match", sn);
            r.Revoked = true;
            AddMessage(r.RaId, true, "Certificate revoked", $"Certificate {sn} ({r.Certificate.Subject}) revoked, reason {(string)call.Body.Element("CRLReason") ?? "0"}");
            return null;
        });
        Serve("racom", "getusercerts", true, call =>
        {
            call.RequiredRaId();
            var wanted = call.Body.Element("UserData") ?? throw new StandInError("400", "Missing UserData", "UserData");
            var props = call.Body.Element("CertificateProperties");
            var all = (string)props?.Element("Validity") == "all";
            var types = props?.Elements("BillingType").Select(e => e.Value).ToList() ?? [];
            var found = CaRequests.Values.Where(r => r.Certificate != null && (all || !r.Revoked && r.Certificate.NotAfter > DateTime.Now)
                && Matches(Holder(r), wanted) && (types.Count == 0 || types.Contains((string)BillingType(r)))).ToList();
            return new XElement("UserList", found.Count == 0 ? null : new XElement("User", new XAttribute("match_type", wanted.Elements().Count()), new XAttribute("id", found[0].ReqId),
                new XElement("CertificateList", found.Select(r => new XElement("Certificate", new XAttribute("sn", SerialOf(r.Certificate)),
                    new XElement("X509", new XElement("PEM", r.Certificate.ExportCertificatePem())), BillingType(r))))));
        });
        Serve("getcert4card", null, false, call =>
        {
            var digests = call.Body?.Element("Digests") ?? throw new StandInError("400", "Missing Digests", "Digests");
            var algorithm = (string)digests.Attribute("algorithm");
            var hash = algorithm switch
            {
                "1.3.14.3.2.26" => HashAlgorithmName.SHA1,
                "2.16.840.1.101.3.4.2.1" => HashAlgorithmName.SHA256,
                _ => throw new StandInError("400", $"Unknown digest algorithm {algorithm}", algorithm),
            };
            var sent = digests.Value.ToUpperInvariant();
            var onlyValid = (string)call.Body.Element("CertificateValidity") == "OK";
            return CaRequests.Values.Where(r => r.Certificate != null && !(onlyValid && r.Revoked) && sent.Contains(KeyDigestOf(r.Certificate, hash)))
                .Select(r => new XElement("Certificate", new XAttribute("action", "add"), r.Certificate.ExportCertificatePem()))
                .Append(new XElement("CACertificates", CaCertificate.ExportCertificatePem())).ToArray();
        });
    }

    CaRequest Find(string reqId) =>
        CaRequests.TryGetValue(reqId, out var r) ? r : throw new StandInError("404", $"Unknown request id {reqId}", reqId);

    /// <summary>getcert: the request by whichever identifier was sent, ReqID, CertSN or the SHA-1 key digest of its certificate.</summary>
    CaRequest ByIdentifier(Call call)
    {
        if (!string.IsNullOrWhiteSpace((string)call.Body?.Element("ReqID")))
            return Find(call.Required("ReqID"));
        if ((string)call.Body?.Element("CertSN") is { Length: > 0 } sn)
            return BySerial(sn) ?? throw new StandInError("404", $"No certificate with serial number {sn}", sn);
        var digest = call.Required("KeyDigest");
        return CaRequests.Values.FirstOrDefault(r => r.Certificate != null && string.Equals(KeyDigestOf(r.Certificate, HashAlgorithmName.SHA1), digest, StringComparison.OrdinalIgnoreCase))
            ?? throw new StandInError("404", $"No certificate with key digest {digest}", digest);
    }

    CaRequest BySerial(string sn) => CaRequests.Values.FirstOrDefault(r => r.Certificate != null && SerialOf(r.Certificate) == sn);

    /// <summary>The request's CertType, answered as the certificate's BillingType.</summary>
    static XElement BillingType(CaRequest r) =>
        r.Body.Element("CertificateProperties")?.Element("CertType") is { } type ? new XElement("BillingType", type.Value) : null;

    static XElement ReqIdElement(CaRequest r, string state) => new("ReqID", new XAttribute("state", state), r.ReqId);

    /// <summary>putreq/putrenreq: the Body is kept under the ReqID that getreqid handed to the same RA.</summary>
    object StoreRequest(Call call)
    {
        var r = Find((string)call.Body?.Element("KeyAndRequestData")?.Element("ReqID") ?? throw new StandInError("400", "Missing ReqID", "ReqID"));
        if (r.RaId != call.RequiredRaId())
            throw new StandInError("403", $"Request id {r.ReqId} was handed out to another RA", r.ReqId);
        if (r.Body != null || r.Cancelled)
            throw new StandInError("409", $"Request {r.ReqId} is already stored", r.ReqId);
        LoadPkcs10(call.Body, r.ReqId);
        r.Body = call.Body;
        return null;
    }

    static CertificateRequest LoadPkcs10(XElement body, string reqId)
    {
        var text = (string)body.Element("KeyAndRequestData")?.Element("Request") ?? "";
        try
        {
            return text.Contains("-----BEGIN")
                ? CertificateRequest.LoadSigningRequestPem(text, HashAlgorithmName.SHA256, signerSignaturePadding: RSASignaturePadding.Pkcs1)
                : CertificateRequest.LoadSigningRequest(Convert.FromBase64String(text), HashAlgorithmName.SHA256, signerSignaturePadding: RSASignaturePadding.Pkcs1);
        }
        catch (Exception e) when (e is CryptographicException or FormatException or ArgumentException)
        {
            throw new StandInError("400", "Unreadable PKCS#10: " + e.Message, reqId);
        }
    }

    /// <summary>Issues the certificate of a stored request, signed by CaCertificate, with SKI and AKI.</summary>
    X509Certificate2 Issue(CaRequest r)
    {
        var csr = LoadPkcs10(r.Body, r.ReqId);
        csr.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
        csr.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(csr.PublicKey, false));
        csr.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(CaCertificate, true, false));
        var now = DateTimeOffset.UtcNow;
        return csr.Create(CaCertificate, now.AddMinutes(-5), now.AddYears(1), new BigInteger(++_lastSerial).ToByteArray(isUnsigned: false, isBigEndian: true));
    }

    /// <summary>The holder's UserData: a renewal's is that of the request whose certificate it renews.</summary>
    XElement Holder(CaRequest r) =>
        r.Body.Element("CertificateProperties")?.Element("RenewalCertSN") is { } sn ? Holder(BySerial(sn.Value)) : r.Body.Element("UserData");

    /// <summary>Every field sent (Name, Surname, BirthNumber, BirthDate, Document) equals the stored one.</summary>
    static bool Matches(XElement stored, XElement wanted) =>
        wanted.Elements().All(w => stored?.Element(w.Name) is { } s && string.Equals(s.Value, w.Value, StringComparison.OrdinalIgnoreCase)
            && string.Equals((string)s.Attribute("type"), (string)w.Attribute("type"), StringComparison.OrdinalIgnoreCase));
}
