// Part of the stand-in (see StandInServer.cs): the billing CA channel, Type DorraviaRaCom, and the
// bare-XML GetQscdId. The billing server's own records (pay parents with prices and VAT, QSCD
// devices, documents per certificate type, mandates) come from billing.xml; everything else comes
// from the requests and from the stand-in's state, including the CA channel's requests.
using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace StandIn;

/// <summary>Identity data that the applicant's phone hands in for an ePaper transaction.</summary>
public sealed record PhoneData(string Name, string Surname, string BirthNumber, DateTime BirthDate, string Sex,
    string DocumentNumber, string DocumentCountry, DateTime DocumentValidTo, string Address = null, string Title = null, byte[] Photo = null);

public sealed partial class StandInServer
{
    const string Dorravia = "DorraviaRaCom";
    XElement _billing;
    /// <summary>Consignment stock: (pay parent id, hardware id) -> pieces left.</summary>
    readonly Dictionary<(string, string), int> _stock = new();
    readonly Dictionary<string, (string PayParentId, List<string> HardwareIds)> _sales = new();
    /// <summary>Payments that tests recorded: CA ReqID or sale id -> time.</summary>
    readonly Dictionary<string, DateTime> _payments = new();
    readonly Dictionary<string, EPaperTransaction> _ePaper = new();
    int _dorraviaCounter;

    sealed class EPaperTransaction
    {
        public string Id; public int RaId; public DateTime QrValidTo; public bool Submitted; public PhoneData Data;
    }

    /// <summary>Test-only: records that the certificate request (CA ReqID) or hardware sale (sale id) was paid.</summary>
    public void RecordPayment(string reqIdOrSaleId)
    {
        lock (_lock) _payments[reqIdOrSaleId] = DateTime.Now;
    }

    /// <summary>Test-only: the applicant's phone hands in identity data (null: nothing) for a transaction.</summary>
    public void SubmitEPaperData(string transactionId, PhoneData data)
    {
        lock (_lock)
        {
            var t = _ePaper[transactionId];
            t.Submitted = true;
            t.Data = data;
        }
    }

    partial void RegisterDorravia()
    {
        _billing = XElement.Load(Path.Combine(AppContext.BaseDirectory, "billing.xml"));
        foreach (var pp in _billing.Elements("PayParent"))
            foreach (var hw in pp.Elements("Hardware"))
                _stock[((string)pp.Attribute("id"), (string)hw.Attribute("id"))] = (int)hw.Attribute("count");

        Serve(Dorravia, "TestConnection", false, _ => null);
        Serve(Dorravia, "ControlOperator", true, call => { call.RequiredRaId(); return null; });
        Serve(Dorravia, "BelongsCertificateOperator", true, call =>
        {
            call.Required("RaId");
            FindIssued(call.Required("Sn"), call.Required("Akid"));
            return null;
        });
        Serve(Dorravia, "GetPayParents", true, call =>
        {
            var data = call.Body?.Elements("RequestData").ToList();
            if (data is not { Count: > 0 })
                throw new StandInError("400", "Missing RequestData", "RequestData");
            var types = data.Select(d => (string)d.Element("CertType")).ToHashSet();
            return new XElement("PayParents", _billing.Elements("PayParent")
                .Where(pp => types.Contains((string)pp.Attribute("certType")))
                .Select(pp => new XElement("PayParent", new XAttribute("id", pp.Attribute("id").Value), new XAttribute("issue", "yes"),
                    new XElement("Name", (string)pp.Attribute("name")), Price(pp, (decimal)pp.Attribute("price")), new XElement(pp.Element("Vat")),
                    SaleHardware(pp), pp.Element("BillingData"))));
        });
        Serve(Dorravia, "GetQSCD", true, _ => _billing.Elements("QSCD"));
        Serve("GetQscdId", null, false, call =>
        {
            CertificateRequest csr;
            try { csr = CertificateRequest.LoadSigningRequest(Convert.FromBase64String(call.Required("Request")), HashAlgorithmName.SHA256); }
            catch (Exception e) when (e is CryptographicException or FormatException) { throw new StandInError("400", "Bad PKCS#10: " + e.Message); }
            // The device that made the key names itself in the request's subject OU.
            var ou = csr.SubjectName.EnumerateRelativeDistinguishedNames()
                .FirstOrDefault(n => n.GetSingleElementType().Value == "2.5.4.11")?.GetSingleElementValue();
            return _billing.Elements("QSCD").FirstOrDefault(q => (string)q.Attribute("id") == ou)
                ?? throw new StandInError("404", $"Unknown QSCD {ou}");
        });
        Serve(Dorravia, "GetCertHolderData", true, call =>
        {
            var doc = call.Body?.Element("Document");
            var number = (string)doc ?? throw new StandInError("400", "Missing Document", "Document");
            bool Same(XElement d) => d != null && d.Value == number
                && string.Equals((string)d.Attribute("type"), (string)doc.Attribute("type"), StringComparison.OrdinalIgnoreCase)
                && string.Equals((string)d.Attribute("country"), (string)doc.Attribute("country"), StringComparison.OrdinalIgnoreCase);
            var holders = CaRequests.Values.Select(r => r.Body?.Element("UserData"))
                .Where(u => u != null && (Same(u.Element("Document")) || Same(u.Element("Document2"))))
                .Select(u => new XElement("CertHolder",
                    new[] { "Name", "Surname", "TitleBefore", "TitleBehind", "Address", "BirthNumber", "BirthDate" }.Select(n => u.Element(n)),
                    new[] { "Document", "Document2" }.Select(n => u.Element(n)).Where(d => d != null)
                        .Select(d => new XElement(d.Name, d.Attribute("type"), d.Attribute("country"), d.Value)),
                    u.Element("DocumentOther")))
                .DistinctBy(h => h.ToString()).ToList();
            return holders.Count > 0 ? holders : throw new StandInError("404", "No certificate holder with this document", number);
        });
        Serve(Dorravia, "GetProtocol", true, call =>
        {
            JsonElement json;
            try { json = JsonDocument.Parse(Convert.FromBase64String(call.Required("ProtocolRequest"))).RootElement; }
            catch (Exception e) when (e is JsonException or FormatException) { throw new StandInError("400", "Bad ProtocolRequest: " + e.Message); }
            string Field(string name) => json.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String
                ? v.GetString() : throw new StandInError("400", $"Missing {name}", name);
            var pp = PayParent(Field("ppId"));
            if (!json.TryGetProperty("data", out var data) || data.ValueKind != JsonValueKind.Object)
                throw new StandInError("400", "Missing data", "data");
            // Values may carry <b>/<i>/<u> markup from the caller, so they go into the HTML as sent.
            var rows = data.EnumerateObject().Select(p => $"<tr><th>{p.Name}</th><td>{(p.Value.ValueKind == JsonValueKind.Object
                ? string.Join("; ", p.Value.EnumerateObject().Select(d => d.Name + "=" + string.Join(", ", d.Value.EnumerateArray().Select(x => x.GetString()))))
                : p.Value.ToString())}</td></tr>");
            var html = $"<html lang=\"{Field("language")}\"><body><h1>{Field("template")} {Field("certType")}</h1>"
                + $"<p>{pp.Attribute("name").Value} ({pp.Attribute("id").Value})</p><table>{string.Concat(rows)}</table></body></html>";
            return new XElement("Protocol", Convert.ToBase64String(Encoding.UTF8.GetBytes(html)));
        });
        Serve(Dorravia, "GetConsignmentStock", true, _ => new object[]
        {
            new XAttribute("useConsignmentStock", _stock.Values.Any(n => n > 0) ? 1 : 0),
            new XElement("PayParents", _billing.Elements("PayParent").Where(pp => pp.Element("Hardware") != null)
                .Select(pp => new XElement("PayParent", new XAttribute("id", pp.Attribute("id").Value),
                    new XElement("Name", (string)pp.Attribute("name")), new XElement(pp.Element("Vat")), pp.Element("BillingData"), SaleHardware(pp)))),
        });
        Serve(Dorravia, "PutSaleHardware", true, call =>
        {
            var pp = PayParent(call.Required("PayParentID"));
            call.Required("PaymentType");
            if (call.Body.Element("BuyerData") == null)
                throw new StandInError("400", "Missing BuyerData", "BuyerData");
            var ids = call.Body.Element("SaleHardware")?.Elements("Hardware").Select(h => (string)h.Attribute("id")).ToList();
            if (ids is not { Count: > 0 })
                throw new StandInError("400", "Missing SaleHardware", "SaleHardware");
            var key = (string)pp.Attribute("id");
            foreach (var g in ids.GroupBy(i => i))
                if (!_stock.TryGetValue((key, g.Key), out var left) || left < g.Count())
                    throw new StandInError("409", $"Hardware {g.Key} of pay parent {key} is not in stock", g.Key);
            foreach (var id in ids)
                _stock[(key, id)]--;
            var saleId = "HW" + ++_dorraviaCounter;
            _sales[saleId] = (key, ids);
            return new XElement("SaleHardwareId", saleId);
        });
        Serve(Dorravia, "GetHardwareProofOfPayment", true, call =>
        {
            var saleId = call.Required("SaleHardwareId");
            if (!_sales.TryGetValue(saleId, out var sale))
                throw new StandInError("404", $"Unknown sale {saleId}", saleId);
            var pp = PayParent(sale.PayParentId);
            var net = sale.HardwareIds.Sum(id => (decimal)pp.Elements("Hardware").First(h => (string)h.Attribute("id") == id).Attribute("price"));
            return Payment(saleId, pp, net);
        });
        Serve(Dorravia, "GetProofOfPayment", true, call =>
        {
            var reqId = (string)call.Body?.Element("ReqId");
            CaRequest request;
            if (reqId != null)
            {
                call.Required("ReqDb");
                if (!CaRequests.TryGetValue(reqId, out request) || request.Body == null)
                    throw new StandInError("404", $"Unknown request {reqId}", reqId);
            }
            else
                request = FindIssued(call.Required("Sn"), call.Required("Akid"));
            var pp = PayParent((string)request.Body.Element("BillingData")?.Element("PayParentID"));
            return Payment(request.ReqId, pp, (decimal)pp.Attribute("price"));
        });
        Serve(Dorravia, "ePaperCreateTransaction", true, call =>
        {
            var t = new EPaperTransaction { Id = "EP" + ++_dorraviaCounter, RaId = call.RequiredRaId(), QrValidTo = DateTime.Now.AddMinutes(10) };
            _ePaper[t.Id] = t;
            return new[] { new XElement("TransactionId", t.Id), Qr(t) };
        });
        Serve(Dorravia, "ePaperGetQrCode", true, call =>
        {
            // The QR code of the RA's latest transaction that still waits for the phone, valid anew.
            var raId = call.RequiredRaId();
            var t = _ePaper.Values.LastOrDefault(e => e.RaId == raId && !e.Submitted)
                ?? throw new StandInError("404", "No ePaper transaction waits for data");
            t.QrValidTo = DateTime.Now.AddMinutes(10);
            return new[] { new XElement("TransactionId", t.Id), Qr(t) };
        });
        Serve(Dorravia, "ePaperGetTransaction", true, call =>
        {
            var id = call.Required("TransactionId");
            if (!_ePaper.TryGetValue(id, out var t))
                throw new StandInError("404", $"Unknown transaction {id}", id);
            if (!t.Submitted)
                return new XElement("State", "CREATED");
            var d = t.Data;
            var valid = d != null && !string.IsNullOrWhiteSpace(d.Name) && !string.IsNullOrWhiteSpace(d.Surname)
                && !string.IsNullOrWhiteSpace(d.BirthNumber) && d.DocumentValidTo > DateTime.Now;
            return new[]
            {
                new XElement("State", "HAVE_DATA"),
                d == null ? null : new XElement("Data", new XAttribute("state", valid ? "VALID" : "INVALID"), new XElement("DataValue",
                    new XElement("Name", d.Name), new XElement("Surname", d.Surname),
                    d.Photo == null ? null : new XElement("Photo", Convert.ToBase64String(d.Photo)),
                    new XElement("Address", d.Address), new XElement("BirthNumber", d.BirthNumber),
                    new XElement("BirthDate", d.BirthDate), new XElement("Sex", d.Sex),
                    new XElement("Document", new XAttribute("type", "IDC"), new XAttribute("country", d.DocumentCountry),
                        new XAttribute("validTo", d.DocumentValidTo), d.DocumentNumber),
                    new XElement("Title", d.Title))),
            };
        });
        Serve(Dorravia, "GetOperator", true, call =>
        {
            var ras = OperatorRas.GetValueOrDefault(call.Signer.Thumbprint) ?? new SortedSet<int>();
            return new[]
            {
                new XElement("Ras", ras.Select(id => new XElement("Ra", new XAttribute("id", id), new XAttribute("code", RaCodeText(id))))),
                new XElement("Training"),
            };
        });
        Serve(Dorravia, "DataForRa", true, call =>
        {
            var raId = int.Parse(call.Required("RaId"), CultureInfo.InvariantCulture);
            var issued = CaRequests.Values.Where(r => r.RaId == raId && r.Certificate != null)
                .Select(r => (string)r.Body?.Element("CertificateProperties")?.Element("CertType")).Where(t => t != null).Distinct();
            return new[]
            {
                new XElement("DenyCardForOperatorLogin"), new XElement("DenyCardForRenewalOperatorCertificate"), new XElement("DenyCardForRenewal"),
                new XElement("IssuedCert", issued.Select(t => new XElement("CertType", t))),
                new XElement("UseConsignmentStock", _stock.Values.Any(n => n > 0) ? "1" : "0"),
            };
        });
        Serve(Dorravia, "GetDocument", true, call =>
        {
            var certType = call.Required("CertType");
            var docs = _billing.Elements("Documents").FirstOrDefault(d => (string)d.Attribute("certType") == certType)
                ?? throw new StandInError("404", $"Unknown certificate type {certType}", certType);
            var payParent = (string)call.Body.Element("PayParent");
            if (payParent != null && (string)PayParent(payParent).Attribute("certType") != certType)
                throw new StandInError("400", $"Pay parent {payParent} is not for {certType}", payParent);
            return new object[]
            {
                new XElement("MaxDocumentSize", (string)docs.Attribute("maxSize")),
                new XElement("OptionalFieldCount", (string)docs.Attribute("optionalFields")),
                docs.Elements("Document"),
            };
        });
        Serve(Dorravia, "GetMandateConfigurationByRa", true, call =>
        {
            call.RequiredRaId();
            return _billing.Elements("Mandate").Select(m => new XElement("Mandate", m.Attributes(),
                m.Elements("PayParent").Select(p => new XElement("PayParent", p.Attribute("id"),
                    new XAttribute("name", PayParent((string)p.Attribute("id")).Attribute("name").Value), p.Elements("Configuration")))));
        });
    }

    XElement PayParent(string id) =>
        _billing.Elements("PayParent").FirstOrDefault(pp => (string)pp.Attribute("id") == id)
        ?? throw new StandInError("404", $"Unknown pay parent {id}", id);

    static string Money(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);

    static XElement Price(XElement pp, decimal net)
    {
        var vat = (decimal)pp.Element("Vat");
        return new XElement("Price", new XAttribute("currency", pp.Attribute("currency").Value), new XAttribute("sign", pp.Attribute("sign").Value),
            new XAttribute("withoutVat", vat == 0 ? 1 : 0), new XElement("WithoutVat", Money(net)), new XElement("WithVat", Money(net * (1 + vat / 100))));
    }

    XElement SaleHardware(XElement pp) => new("SaleHardware", pp.Elements("Hardware").Select(hw =>
    {
        var price = (decimal)hw.Attribute("price");
        return new XElement("Hardware", hw.Attribute("id"), hw.Attribute("description"), hw.Attribute("isCard"),
            new XAttribute("mandatoryItemId", 0), new XAttribute("withoutVat", 0), new XAttribute("priceWithVat", Money(price * (1 + (decimal)pp.Element("Vat") / 100))),
            new XAttribute("priceWithoutVat", Money(price)), new XAttribute("currency", pp.Attribute("currency").Value),
            new XAttribute("currencySign", pp.Attribute("sign").Value), new XAttribute("count", _stock[(pp.Attribute("id").Value, hw.Attribute("id").Value)]));
    }));

    /// <summary>Price and VAT of what was bought; the proof only once a test recorded the payment.</summary>
    object[] Payment(string id, XElement pp, decimal net)
    {
        var price = Price(pp, net);
        return
        [
            price, new XElement(pp.Element("Vat")),
            _payments.TryGetValue(id, out var paid) ? new XElement("Proof", new XAttribute("type", "pdf"), Convert.ToBase64String(Encoding.UTF8.GetBytes(
                $"%PDF-1.4\n% Proof of payment {id}: {price.Element("WithVat").Value} {pp.Attribute("currency").Value}, paid {paid:O}\n%%EOF"))) : null,
        ];
    }

    XElement Qr(EPaperTransaction t) =>
        new("QrCodeUrl", new XAttribute("validTo", t.QrValidTo), Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Url}epaper/{t.Id}")));

    /// <summary>The certificate that the CA channel issued with this serial number (decimal) and AKID (hex).</summary>
    CaRequest FindIssued(string sn, string akid)
    {
        BigInteger.TryParse(sn, NumberStyles.None, CultureInfo.InvariantCulture, out var serial);
        return CaRequests.Values.FirstOrDefault(r => r.Certificate is { } c
                && new BigInteger(c.GetSerialNumber(), isUnsigned: true) == serial
                && c.Extensions["2.5.29.35"] is { } ext
                && new X509AuthorityKeyIdentifierExtension(ext.RawData, ext.Critical).KeyIdentifier is { } keyId
                && string.Equals(Convert.ToHexString(keyId.Span), akid, StringComparison.OrdinalIgnoreCase))
            ?? throw new StandInError("404", $"No certificate issued with Sn {sn} and Akid {akid}", sn);
    }

    /// <summary>Undoes the RA code encoding of the library for two-letter codes: 65066 is "AB".</summary>
    static string RaCodeText(int raId)
    {
        var s = raId.ToString(CultureInfo.InvariantCulture);
        for (var i = 2; i <= 3; i++)
            if (s.Length - i - 1 is 2 or 3 && s[i] == '0' && int.Parse(s[..i]) is >= 32 and < 127 and var a && int.Parse(s[(i + 1)..]) is >= 32 and < 127 and var b)
                return $"{(char)a}{(char)b}";
        return s;
    }
}
