/*
 * Tests DorraviaConnector end to end against the server held by the shared StandInFixture, one
 * test per operation: certificate ownership, holder lookup, payment proofs, operator checks, pay
 * parents, QSCD devices, protocols, hardware sales, the signed-request cache, e-paper
 * transactions, RA data, documents and mandates. Tests that need a real certificate first issue
 * one with CaConnector through IssueAsync, and the Dorravia calls then find it by request id,
 * serial number or document. Cached connectors each get their own directory under a per-instance
 * temp root, which Dispose deletes. Builder tests also check that missing required fields fail at
 * Build, before any request is sent.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using RAConnection.Abstraction.Cache;
using RAConnection.CA.Builders;
using RAConnection.CA.PutReq;
using RAConnection.Common;
using RAConnection.Common.Cache;
using RAConnection.DORRAVIA;
using RAConnection.DORRAVIA.Builders;
using RAConnection.DORRAVIA.BelongsCertificateOperator;
using RAConnection.DORRAVIA.EPaper;
using RAConnection.DORRAVIA.GetDocument;
using RAConnection.DORRAVIA.GetProofOfPayment;
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.Exceptions;
using StandIn;
using Xunit;

namespace RAConnection.Tests;

/// <summary>
/// IClassFixture gives every test in the class the same fixture instance, and so the same server
/// state, while xUnit builds a new class instance per test, so _cacheRoot and Dispose run once per
/// test.
/// </summary>
public class DorraviaConnectorTests(StandInFixture f) : IClassFixture<StandInFixture>, IDisposable
{
    /// <summary>
    /// A fresh GUID per instance keeps parallel or repeated runs from sharing cache files.
    /// </summary>
    readonly string _cacheRoot = Path.Combine(Path.GetTempPath(), "dorravia-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Without a cache the three-argument constructor is used, so these connectors keep no
    /// signed-request cache at all; either way the result of f.Configure is what is returned.
    /// </summary>
    DorraviaConnector Connector(IPkcs7Cache cache = null) =>
        f.Configure(cache == null ? new DorraviaConnector(null, "desk", f.Http) : new DorraviaConnector(null, "desk", f.Http, cache));

    /// <summary>
    /// Each call makes a separate subdirectory, so two connectors in one test never share entries
    /// unless the same cache object is passed on purpose.
    /// </summary>
    Pkcs7FileCache NewCache() => new(Path.Combine(_cacheRoot, Guid.NewGuid().ToString("N")));

    public void Dispose()
    {
        // The recursive delete removes every per-cache subdirectory made by NewCache.
        if (Directory.Exists(_cacheRoot))
            Directory.Delete(_cacheRoot, true);
    }

    /// <summary>A request of pay parent 101 that the CA channel stored and issued a certificate for.</summary>
    async Task<(string ReqId, string Sn, string Akid)> IssueAsync(string surname)
    {
        // The CA connector issues the certificate that the Dorravia operations below later look
        // up, so both channels must see the same server.
        var ca = f.Configure(new CaConnector(f.Http, null, "desk", null, null, null));
        var id = (await ca.GetReqIdAsync()).ReqId;
        await ca.PutReqAsync(CaConnectorTests.Request(id, "Jan", surname, payParent: "101"));
        // The PEM from GetCertificateAsync is parsed to read the serial number and authority key
        // identifier as the Dorravia requests expect them.
        var cert = X509Certificate2.CreateFromPem((await ca.GetCertificateAsync(new GetCertReqBodyBuilder().SetReqId(id).Build())).Certificate.Pem);
        var akid = cert.Extensions.OfType<X509AuthorityKeyIdentifierExtension>().Single().KeyIdentifier.Value;
        // GetSerialNumber returns bytes least significant first, the order the BigInteger
        // constructor reads by default; isUnsigned stops a set top bit from making the decimal
        // serial negative. The key identifier becomes uppercase hex.
        return (id, new System.Numerics.BigInteger(cert.GetSerialNumber(), isUnsigned: true).ToString(), Convert.ToHexString(akid.Span));
    }

    [Fact]
    public async Task BelongCertificateOperator_IsOkOnlyForACertificateTheCaIssued()
    {
        // Only the serial and key identifier are used; the surname just makes the stored request
        // distinct.
        var (_, sn, akid) = await IssueAsync("Patřičný");
        BelongsCertOperatorReq Req(string serial) => new BelongsCertOperatorReqBuilder().SetSn(serial).SetAkid(akid).SetRaId(StandInFixture.RaCode.ToString()).Build();

        // A certificate the CA issued is accepted without an exception.
        await Connector().BelongCertificateOperatorAsync(Req(sn));

        // An unknown serial with a valid key identifier comes back as server code 404 rather than
        // a false result.
        Assert.Equal("404", (await Assert.ThrowsAsync<CAServerException>(() => Connector().BelongCertificateOperatorAsync(Req("424242")))).Code);
        // Without SetRaId the builder throws when Build runs, so no request is sent.
        Assert.Equal("RaId is required", Assert.Throws<RaReqBadDataEx>(new BelongsCertOperatorReqBuilder().SetSn(sn).SetAkid(akid).Build).Message);
    }

    [Fact]
    public async Task GetCertHolder_FindsTheHolderByTheDocumentOfAStoredRequest()
    {
        // The request stored here carries the document looked up below, and the address city
        // asserted as Brno.
        await IssueAsync("Držitel");

        // Type and country are given in lowercase here and in uppercase in the failing lookup, so
        // only the number decides the outcome in these two calls.
        var resp = await Connector().GetCertHolderAsync(new GetCertHolderReqBuilder().SetDocument("op", "cz", "123456").Build());

        Assert.Contains(resp.CertHolders, h => (h.Name, h.Surname, h.Address.City) == ("Jan", "Držitel", "Brno"));
        Assert.Equal("404", (await Assert.ThrowsAsync<CAServerException>(() =>
            Connector().GetCertHolderAsync(new GetCertHolderReqBuilder().SetDocument("OP", "CZ", "000000").Build()))).Code);
    }

    [Fact]
    public async Task GetProofOfPayment_PriceOfTheStoredRequest_UnpaidUntilRecorded_ByRequestOrByCertificate()
    {
        var (id, sn, akid) = await IssueAsync("Platící");
        // One cached connector serves both lookups, by request id and by certificate.
        var connector = Connector(NewCache());

        var unpaid = await connector.GetProofOfPaymentAsync(id, ReqDb.Q);
        // 544.50 is 450.00 plus 21 % VAT, the same VAT the pay parent 101 listing reports.
        Assert.Equal(("450.00", "544.50", true), (unpaid.Price.WithoutVatPrice, unpaid.Price.WithVatPrice, unpaid.ShouldHaveProof));
        Assert.Null(unpaid.Proof);

        // Until the payment is recorded the price is known but Proof stays null.
        f.Server.RecordPayment(id);
        // The serial and key identifier form finds the same request that the id form found above.
        var paid = await connector.GetProofOfPaymentAsync(sn, akid);
        Assert.Equal(ProofOfPaymentType.pdf, paid.Proof.Type);
        Assert.Contains($"Proof of payment {id}", Encoding.UTF8.GetString(paid.Proof.Data));
    }

    [Fact]
    public async Task TestConnection_ControlOperator_AndOperatorInfo_ListsTheRasSignedFor()
    {
        // ServerUrl is set by hand here, so this connector depends only on that address for
        // TestConnectionAsync.
        var test = new DorraviaConnector(null, "desk", f.Http) { ServerUrl = f.Server.Url };
        await test.TestConnectionAsync();
        // Unavailable is reset in finally because the server is shared by every test in the class.
        f.Server.Unavailable = true;
        try { Assert.Equal("503", (await Assert.ThrowsAsync<CAServerException>(test.TestConnectionAsync)).Code); }
        finally { f.Server.Unavailable = false; }

        await Connector().ControlOperatorAsync();
        // ControlOperatorAsync leaves the RA code listed under the operator certificate thumbprint
        // on the server.
        Assert.Contains(StandInFixture.RaCode, f.Server.OperatorRas[f.OperatorCertificate.Thumbprint]);

        // Exactly one RA is expected, with both the numeric id and the text code of the fixture
        // RA.
        var info = await Connector(NewCache()).GetRaOperatorInfoAsync();
        var ra = Assert.Single(info.RaDetails);
        Assert.Equal(((uint)StandInFixture.RaCode, StandInFixture.RaCodeText), (ra.RaId, ra.RaCode));

        var unsigned = Connector();
        // Operator info needs a signature, so with no signer the connector throws before
        // contacting the server.
        unsigned.OperatorSigner = null;
        await Assert.ThrowsAsync<ConnectorRequiredPropBadDataEx>(unsigned.GetRaOperatorInfoAsync);
    }

    [Fact]
    public async Task GetPayParents_ListsThePayParentsOfTheCertType()
    {
        // The builder is kept unbuilt so the blank cert type check below can reuse it.
        var data = new GetPPReqDataObjectBuilder().SetRequest("MIIC").SetReqId("5001").SetReqDb(ReqDb.Q).SetCertType("HandCert")
            .SetFirstOrNext(false).SetValidity("365");
        var resp = await Connector().GetPayParentsAsync(new GetPayParentsReqBuilder().AddRequestData(data.Build()).Build());

        // Pay parents keep the order the server sends them in.
        Assert.Equal(["101", "102"], resp.PayParents.Select(p => p.Id));
        var pp = resp.PayParents[0];
        Assert.True(pp.CanIssue);
        Assert.Equal(("Natural person", "450.00", "544.50", "CZ", "21"), (pp.Name, pp.Price.WithoutVatPrice, pp.Price.WithVatPrice, pp.Vat.Country, pp.Vat.Value));
        Assert.Equal(["7", "8"], pp.SaleHardware.Select(h => h.Id));
        Assert.Equal("Dorravia a.s.", pp.BillingData.FirmName);

        // A single space counts as missing, so whitespace is rejected like null.
        Assert.Equal("CertType is required", Assert.Throws<RaReqBadDataEx>(data.SetCertType(" ").Build).Message);
        // A request with no request data added fails at Build.
        Assert.Throws<RaReqBadDataEx>(new GetPayParentsReqBuilder().Build);
    }

    [Fact]
    public async Task GetQscd_ListsDevices_AndGetQscdId_AsksTheGivenUrlWithBareXml()
    {
        var all = await Connector().GetQscdAsync();
        Assert.Equal(["QSCD-CARD-1", "QSCD-HSM-2"], all.QscdCollection.Select(q => q.Id));
        // The first device reports a proof key and a certified QSigCD; the second form below
        // reports neither.
        Assert.True(all.QscdCollection[0].HaveProofKeyBool && all.QscdCollection[0].QSigCD.IsCertified);

        using var key = RSA.Create(2048);
        string Csr(string subject) => Convert.ToBase64String(
            new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSigningRequest());
        // Port 1 on loopback is unreachable, so the call can succeed only by using the URL passed
        // to GetQscdIdAsync.
        var connector = new DorraviaConnector(null, "desk", f.Http) { ServerUrl = "http://127.0.0.1:1/elsewhere" };

        // The OU of the CSR subject names the device to identify.
        var qscd = await connector.GetQscdIdAsync(Csr("CN=Jan Novak, OU=QSCD-HSM-2"), f.Server.Url);

        Assert.Equal(("QSCD-HSM-2", false, null), (qscd.Id, qscd.HaveProofKeyBool, qscd.QSigCD));
        // The passed URL is used for that one call only; ServerUrl keeps its value.
        Assert.Equal("http://127.0.0.1:1/elsewhere", connector.ServerUrl);
        // A CSR naming an unknown device yields server code 404.
        var e = await Assert.ThrowsAsync<CAServerException>(() => connector.GetQscdIdAsync(Csr("CN=Jan Novak, OU=Other"), f.Server.Url));
        Assert.Equal("404", e.Code);
    }

    [Fact]
    public async Task GetProtocol_IsMadeFromTheSentData()
    {
        // DN items keep their insertion order, which shows in the joined string asserted below.
        var dn = new GetProtocolDictionaryBuilder().AddItem("CN", "Jan Novák").AddItem("C", "CZ").Build();
        var data = new GetProtocolBodyDataBuilder().SetName("Jan").SetFirmName("Novák s.r.o.", FontStyles.Bold).SetDn(dn).Build();
        // The body builder stays unbuilt so it can be rebuilt with and without a pay parent.
        var body = new GetProtocolBodyBuilder().SetCertType("HandCert").SetLanguage("cs").SetTemplate(TemplateTypes.AGREEMENT).SetBodyData(data);

        var resp = await Connector().GetProtocolAsync(new GetProtocolReqBuilder().SetProtocolRequest(body.SetPayParentId("101").Build()).Build());

        // The protocol arrives as Base64 of UTF-8 HTML.
        var html = Encoding.UTF8.GetString(Convert.FromBase64String(resp.Protocol));
        Assert.Contains("<h1>AGREEMENT HandCert</h1>", html);
        Assert.Contains("Natural person (101)", html);
        // FontStyles.Bold on the firm name wraps its table cell value in a b element.
        Assert.Contains("<th>FirmName</th><td><b>Novák s.r.o.</b></td>", html);
        Assert.Contains("CN=Jan Novák; C=CZ", html);

        // Clearing the pay parent on the same builder makes Build fail with that message.
        Assert.Equal("PayParentId is required", Assert.Throws<RaReqBadDataEx>(body.SetPayParentId(null).Build).Message);
        Assert.Throws<RaReqBadDataEx>(new GetProtocolReqBuilder().Build);
    }

    [Fact]
    public void Hardware_PricesWithDecimalPointAndSpaceGroups_ParseTheSameInEveryCulture()
    {
        var saved = CultureInfo.CurrentCulture;
        // en-US uses a comma group separator, so the space-grouped value is parsed here under a
        // culture that would not accept it by default.
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        try
        {
            var node = new XmlDocument();
            node.LoadXml("<Hardware id=\"9\" priceWithVat=\"1 210.50\" priceWithoutVat=\"12.50\" count=\"3\"/>");
            var hardware = Hardware.ParseFromXMlNode(node.DocumentElement);
            // "1 210.50" parses as 1210.50, so spaces are taken as group separators and the point
            // as the decimal mark.
            Assert.Equal((1210.50m, 12.50m, 3), (hardware.PriceWithVat, hardware.PriceWithoutVat, hardware.Count));
        }
        finally
        {
            // The saved culture is restored even on failure so later tests on this thread are not
            // affected.
            CultureInfo.CurrentCulture = saved;
        }
    }

    [Fact]
    public async Task HardwareSale_TakesFromConsignmentStock_AndIsProvedPaidOnlyOnceRecorded()
    {
        var connector = Connector();
        // Count comes back as a string, so the helper parses it to compare stock before and after.
        int Cards(RAConnection.DORRAVIA.GetConsignmentStock.GetConsignmentStockResp s) =>
            int.Parse(s.PayParents.Single(p => p.Id == "101").HardwareList.Single(h => h.Id == "7").Count);
        var before = await connector.GetConsignmentStockAsync();
        Assert.Equal(1, before.UseConsignmentStock);
        Assert.Equal("Dorravia a.s.", before.PayParents[0].BillingData.FirmName);

        var address = new PutSaleHWAddressBuilder().SetStreet("Dlouhá").SetStreetNumber("5").SetCity("Brno").SetZipCode("60200").SetCountry("CZ").Build();
        var firm = new FirmBuilder().SetName("Novák s.r.o.").SetAddress(address).SetIC("12345678").Build();
        var buyer = new BuyerDataBuilder().SetName("Jan").SetSurname("Novák").SetLanguage("cs").SetAddress(address).SetFirm(firm).Build();
        // Each SetAddSaleHardware call adds one item; card 7 and reader 8 are sold together.
        var sale = new PutSaleHWReqBuilder().SetAddSaleHardware(new() { id = "7", itemId = "CARD-0001" })
            .SetAddSaleHardware(new() { id = "8", itemId = "RDR-01" }).SetPayParentID("101").SetPaymentType(BillingDataPaymentType.card)
            .SetBuyerData(buyer).Build();

        var saleId = (await connector.PutSaleHardwareAsync(sale)).SaleHardwareId;

        // Only card 7 is checked: its stock under pay parent 101 drops by exactly one after the
        // sale.
        Assert.Equal(Cards(before) - 1, Cards(await connector.GetConsignmentStockAsync()));
        var proofRequest = new GetHardwareProofOfPaymentReqBuilder().SetSaleHardwareId(saleId).Build();
        var unpaid = await connector.GetHardwareProofOfPaymentAsync(proofRequest);
        // 665.50 is 550.00 plus 21 % VAT; WithoutVat is 0.
        Assert.Equal(("550.00", "665.50", "CZK", 0), (unpaid.Price.PriceWithoutVat, unpaid.Price.PriceWithVat, unpaid.Price.Currency, unpaid.Price.WithoutVat));
        Assert.Null(unpaid.Proof);
        f.Server.RecordPayment(saleId);
        var paid = await connector.GetHardwareProofOfPaymentAsync(proofRequest);
        Assert.Equal("pdf", paid.Proof.Type);
        Assert.StartsWith("%PDF", Encoding.UTF8.GetString(Convert.FromBase64String(paid.Proof.Base64EncodedPdf)));

        // This builder throws ArgumentException for a missing payment type, unlike the
        // RaReqBadDataEx used elsewhere.
        Assert.Equal("PaymentType is required", Assert.Throws<ArgumentException>(new PutSaleHWReqBuilder().SetAddSaleHardware(new() { id = "7" })
            .SetPayParentID("101").SetBuyerData(buyer).Build).Message);
        // A firm without an address fails at Build.
        Assert.Equal("Address is required", Assert.Throws<RaReqBadDataEx>(new FirmBuilder().SetName("Novák s.r.o.").Build).Message);
        Assert.Throws<RaReqBadDataEx>(new GetHardwareProofOfPaymentReqBuilder().Build);
    }

    [Fact]
    public async Task GetProofOfPayment_ErrorAnswer_AndTheSignedRequestCache()
    {
        var cache = NewCache();
        var connector = Connector(cache);

        var e = await Assert.ThrowsAsync<CAServerException>(() => connector.GetProofOfPaymentAsync("999", ReqDb.Q));
        // The error answer maps to CAServerException, with the server code in Code, its text in
        // Message and the request id in NewData.
        Assert.Equal(("404", "Unknown request 999", "999"), (e.Code, e.Message, e.NewData));
        // The signed request is cached even though the server answered with an error; the key
        // carries the method name, id 999 and database Q.
        Assert.True((await cache.TryGetAsync("GetProofOfPaymentAsync_999_Q__")).Exists);

        // A cache hit needs no signer; a miss signs anew and so does a connector without a cache.
        connector.OperatorSigner = null;
        // Same arguments as above, so the cached signed request is sent and the server again
        // answers 404.
        await Assert.ThrowsAsync<CAServerException>(() => connector.GetProofOfPaymentAsync("999", ReqDb.Q));
        // The serial and key identifier overload makes a different key, misses the cache and fails
        // for lack of a signer.
        await Assert.ThrowsAsync<ConnectorRequiredPropBadDataEx>(() => connector.GetProofOfPaymentAsync("01", "AB"));
        var uncached = Connector();
        // Without a cache, a call that has a signer still reaches the server.
        await Assert.ThrowsAsync<CAServerException>(() => uncached.GetProofOfPaymentAsync("999", ReqDb.S));
        uncached.OperatorSigner = null;
        await Assert.ThrowsAsync<ConnectorRequiredPropBadDataEx>(() => uncached.GetProofOfPaymentAsync("999", ReqDb.S));

        // A new connector on the cache clears it.
        Connector(cache);
        // Only constructing the connector is needed; it is discarded at once and the entry is
        // gone.
        Assert.False((await cache.TryGetAsync("GetProofOfPaymentAsync_999_Q__")).Exists);
    }

    [Fact]
    public async Task EPaper_WaitsForThePhone_ThenHasDataOrInvalidDataOrNone()
    {
        var connector = Connector(NewCache());
        // A new transaction starts waiting for data from the phone.
        var t = await connector.CreateEPaperTransactionAsync();
        Assert.Equal(TransactionState.WATING_FOR_DATA, t.State);
        Assert.Equal(Encoding.UTF8.GetString(t.Qr.Value), Encoding.UTF8.GetString((await connector.GetEPaperQrCodeAsync()).Value));
        // The QR payload ends with the transaction id, which ties the scanned code to this
        // transaction.
        Assert.EndsWith(t.TransactionId, Encoding.UTF8.GetString(t.Qr.Value));
        Assert.Equal(TransactionState.WATING_FOR_DATA, (await connector.CheckEPaperTransactionStateAsync(t)).State);

        // The document number and a three-year expiry make this data valid; the photo bytes are
        // optional.
        f.Server.SubmitEPaperData(t.TransactionId, new PhoneData("Jan", "Novák", "800101/1234", new DateTime(1980, 1, 1), "M",
            "123456789", "CZ", DateTime.Today.AddYears(3), Photo: [1, 2, 3]));
        using var other = StandInFixture.MakeCertificate("CN=Other operator");
        // Changing the signer on the same connector must not reuse a request cached for the
        // previous operator.
        connector.OperatorSigner = new DefaultOperatorSigner(other);
        var done = await connector.CheckEPaperTransactionStateAsync(t);
        Assert.True(f.Server.OperatorRas.ContainsKey(other.Thumbprint)); // signed anew for the new operator, not taken from the cache
        Assert.Equal((TransactionState.HAVE_DATA, "Novák", "123456789", Sex.M), (done.State, done.Data.Surname, done.Data.Document.Number, done.Data.Sex));
        Assert.Equal(new DateTime(1980, 1, 1), done.Data.BirthDate);

        connector = Connector(NewCache());
        // A fresh cache keeps this transaction independent of the first one.
        var expired = await connector.CreateEPaperTransactionAsync();
        f.Server.SubmitEPaperData(expired.TransactionId, new PhoneData("Jan", "Novák", "800101/1234", new DateTime(1980, 1, 1), "M",
            "123456789", "CZ", DateTime.Today.AddDays(-1)));
        Assert.Equal(TransactionState.INVALID_DATA, (await connector.CheckEPaperTransactionStateAsync(expired)).State);

        var empty = await connector.CreateEPaperTransactionAsync();
        // Submitting null data makes the state check throw, and the exception names the
        // transaction.
        f.Server.SubmitEPaperData(empty.TransactionId, null);
        var e = await Assert.ThrowsAsync<EPaperDataException>(() => connector.CheckEPaperTransactionStateAsync(empty));
        Assert.Equal(empty.TransactionId, e.TransactionId);
    }

    [Fact]
    public async Task GetDataForRa_GivesTheRasIssuedCertTypesAndConsignmentStockUse()
    {
        // Issuing a certificate first makes sure the RA has issued at least one cert type.
        await IssueAsync("Vydaný");
        var resp = await Connector().GetDataForRaAsync();
        // QCA is the only issued type expected.
        Assert.Equal(["QCA"], resp.IssuedCertTypes);
        Assert.Empty(resp.DenyCardForOperatorLoginPrefixes);
        Assert.True(resp.UseConsignmentStock);
    }

    [Fact]
    public async Task GetDocument_ListsTheDocumentsOfTheCertType_InBothForms()
    {
        // The three-string overload takes cert type, subject kind and pay parent.
        var resp = await Connector().GetDocumentAsync("HandCert", "PERSON", "101");
        Assert.Equal((2097152, 2), (resp.MaxDocumentSize, resp.OptionalFieldCount));
        Assert.Equal(["ID", "AGREEMENT", "OTHER"], resp.Documents.Select(d => d.Type));
        // The optional third document has no page count.
        Assert.Equal((null, false, "Second identity document"), (resp.Documents[2].PageCount, resp.Documents[2].IsRequired, resp.Documents[2].Description));

        // The request-object overload works with only CertType set and lists a single required
        // one-page document.
        var attr = await Connector().GetDocumentAsync(new GetDocumentReq { CertType = "HandAtrCert" });
        Assert.Equal((1, true), (attr.Documents.Single().PageCount, attr.Documents.Single().IsRequired));
    }

    [Fact]
    public async Task GetMandateConfigurations_ListsMandatesWithPayParents()
    {
        var resp = await Connector().GetMandateConfigurationsAsync();
        Assert.Equal(["M1", "M2"], resp.Mandates.Select(m => m.Id));
        Assert.True(resp.Mandates[1].MustNotBeInSubject);
        var pp = Assert.Single(resp.Mandates[0].MandatePayParents);
        // Mandate pay parent ids are numeric here, unlike the string ids of GetPayParents.
        Assert.Equal((101, "Natural person", "Statutory body of a firm"), (pp.Id, pp.Name, pp.NewCertConfigurations.Single().Description));
        // The configuration data is Base64 of UTF-8 text that includes the role description.
        Assert.Contains("Member of the board", Encoding.UTF8.GetString(Convert.FromBase64String(pp.NewCertConfigurations[0].ConfigurationDataInBase64String)));
    }
}
