/*
 * Runs every CaConnector call against the fixture's in-process server, which IClassFixture shares
 * across the whole class. Requests, certificates and counters therefore pile up between tests, and
 * each test looks only at the ids it created itself. Connector builds a signed connector through
 * the fixture's Configure, and Unsigned builds one that has only the server URL. The helpers chain
 * the usual flow: GetReqIdAsync hands out an id, PutReqAsync stores a request under it, and the
 * first GetCertificateAsync on that id makes the server issue the certificate. Assertions read the
 * server's own state (CaRequests, OperatorRas, CaCertificate) as well as the parsed responses, and
 * they read caches through TryGetFromCacheAsync keyed by the server URL.
 */
using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Org.BouncyCastle.Security.Certificates;
using RAConnection.Abstraction.Cache;
using RAConnection.CA.Builders;
using RAConnection.CA.GetCert;
using RAConnection.CA.GetCert4Card;
using RAConnection.CA.GetUserCerts;
using RAConnection.CA.PutReq;
using RAConnection.CA.RevokeCert;
using RAConnection.Common;
using RAConnection.Common.Cache;
using RAConnection.Exceptions;
using Xunit;

namespace RAConnection.Tests;

/// <summary>Every CaConnector call against the in-process stand-in's CA channel.</summary>
public sealed class CaConnectorTests(StandInFixture f) : IClassFixture<StandInFixture>
{
    /// <summary>
    /// Every call makes a new connector, so a test that shares a cache between connectors passes
    /// the same cache instance to each of them.
    /// </summary>
    CaConnector Connector(IGetReqIdCache reqIds = null, IGetCertCache certs = null, IGetProvCertCache provCerts = null) =>
        f.Configure(new CaConnector(f.Http, null, "desk", reqIds, certs, provCerts));

    /// <summary>Unsigned calls need only the URL.</summary>
    CaConnector Unsigned(IGetProvCertCache provCerts = null) => new(f.Http, null, "desk", null, null, provCerts) { ServerUrl = f.Server.Url };

    /// <summary>
    /// Every call makes a fresh 2048-bit key, so each request, and the certificate issued from it,
    /// has its own public key. GetCert4Card relies on this to find exactly one certificate by key
    /// digest. Only the PEM request outlives the method, and the key is disposed at its end.
    /// </summary>
    static string Pkcs10(string subject)
    {
        using var key = RSA.Create(2048);
        return new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSigningRequestPem();
    }

    /// <summary>
    /// Gives the decimal form the server's SerialOf gives, read as unsigned so that a serial with
    /// the high bit set in its top byte does not turn negative; the tests compare serials only as
    /// these strings.
    /// </summary>
    static string Sn(X509Certificate2 certificate) => new BigInteger(certificate.GetSerialNumber(), isUnsigned: true).ToString();

    static GetCertReqBody ById(string id) => new GetCertReqBodyBuilder().SetReqId(id).Build();

    /// <summary>
    /// Builds a complete request for an id handed out earlier. The subject CN is name and surname,
    /// which the issued certificate's Subject repeats. It sets type QCA, invoice billing to the
    /// given pay parent, and the holder data that GetUserCerts later matches on. RevokeCert must
    /// repeat the challenge password set here.
    /// </summary>
    internal static PutReqReq Request(string id, string name, string surname, string password = "heslo", string payParent = "PP-7")
    {
        var address = new AddressBuilder().SetStret("Dlouhá").SetStreetNumber("12").SetCity("Brno").SetZipCode("60200").SetCountry("CZ").Build();
        return new PutReqReqBuilder()
            .SetKeyAndRequestData(new KeyAndRequestDataBuilder().SetRequest(Pkcs10($"CN={name} {surname}"), true).SetReqID(id).SetQscd(QscdValue.NotInCard).Build())
            .SetCertProps(new PutReqCertPropsBuilder().SetCertChallengePassword(password).SetCertType("QCA").SetMpsvik(false).Build())
            .SetBillingData(new BillingDataBuilder().SetPayParentId(payParent).SetPaymentType(BillingDataPaymentType.invoice).Build())
            .SetUserData(new PutReqUserDataBuilder().SetName(name).SetSurname(surname).SetAddress(address).SetDocument("op", "123456", "CZ").SetLanguage("cs")
                .SetCompany(new CompanyBuilder().SetName("Firma s.r.o.").SetAddress(address).SetIC("12345678").Build()).Build())
            .Build();
    }

    /// <summary>
    /// Stores the request but does not ask for the certificate, so the server holds a body with no
    /// certificate yet.
    /// </summary>
    async Task<string> PutAsync(CaConnector ca, string name, string surname, string password = "heslo")
    {
        var id = (await ca.GetReqIdAsync()).ReqId;
        await ca.PutReqAsync(Request(id, name, surname, password));
        return id;
    }

    /// <summary>
    /// The server signs on the first getcert that finds a stored body and no certificate, so this
    /// single call returns the issued PEM.
    /// </summary>
    async Task<(string Id, X509Certificate2 Certificate)> IssueAsync(CaConnector ca, string name, string surname, string password = "heslo")
    {
        var id = await PutAsync(ca, name, surname, password);
        var resp = await ca.GetCertificateAsync(ById(id));
        return (id, X509Certificate2.CreateFromPem(resp.Certificate.Pem));
    }

    [Fact]
    public async Task TestCon_AnswersEachTestedSystem_Unsigned()
    {
        // The unsigned connector needs neither an operator signer nor an RA code; the server
        // echoes each TestedSystem with status OK, in the order sent.
        var resp = await Unsigned().TestConAsync(new TestConReqBuilder().AddTestedSystem("CA").AddTestedSystem("DORRAVIA").Build());
        Assert.Equal(["CA OK", "DORRAVIA OK"], resp.TestedSystems.Select(s => $"{s.System} {s.Status}"));
    }

    [Fact]
    public async Task GetProvCert_ReturnsCaCertificate_FileCacheServesSecondCall_AndKeepsItsFilesInsideTheFolder()
    {
        // The folder name is unique, so the wildcard search below can only find this folder or
        // something the cache put next to it.
        var dir = Path.Combine(Path.GetTempPath(), "provcert-" + Guid.NewGuid().ToString("N"));
        try
        {
            var cache = new FileGetProvCertCache(dir);
            var ca = Unsigned(cache);
            // The finally clears the flag even when the assertion fails, because every other test
            // shares the same server.
            f.Server.Unavailable = true;
            try { Assert.Equal("503", (await Assert.ThrowsAsync<CAServerException>(ca.GetProvCertAsync)).Code); }
            finally { f.Server.Unavailable = false; }
            var first = await ca.GetProvCertAsync(); // the error answer was not cached
            Assert.Equal(f.Server.CaCertificate.Thumbprint, X509Certificate2.CreateFromPem(first.DortelorCertificates.RootCerts.Single().Pem).Thumbprint);
            // Exactly one file exists after one successful call, so the answer was stored inside
            // the folder.
            Assert.Single(Directory.GetFiles(dir));
            // No other temp entry starts with the folder's name, so the cache wrote nothing beside
            // its folder.
            Assert.Equal([dir], Directory.GetFileSystemEntries(Path.GetTempPath(), Path.GetFileName(dir) + "*"));

            ca.ServerUrl = "http://127.0.0.1:1/"; // same host, nobody listening: only the cache can answer
            Assert.Equal(first.DortelorCertificates.RootCerts[0].Pem, (await ca.GetProvCertAsync()).DortelorCertificates.RootCerts[0].Pem);

            // RemoveOldRecordsAsync keeps the record just written. After ClearCacheAsync the
            // unreachable URL must really be called, and the call fails with HttpRequestException.
            await cache.RemoveOldRecordsAsync();
            Assert.Single(Directory.GetFiles(dir));
            await cache.ClearCacheAsync();
            Assert.Empty(Directory.GetFiles(dir));
            await Assert.ThrowsAsync<HttpRequestException>(() => ca.GetProvCertAsync());
        }
        finally
        {
            // The delete is recursive, so the folder goes even when an assertion failed before the
            // cache was emptied.
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public async Task GetReqId_NewIdEachTimeForTheRa_MemoryCacheReusesTheSignedRequest_UntilTheOperatorChanges()
    {
        var cache = new MemoryGetReqIdCache();
        var ca = Connector(reqIds: cache);
        var first = (await ca.GetReqIdAsync()).ReqId;
        // The cache is looked up by server URL alone, and after the first call it holds the signed
        // request in PKCS7 PEM form.
        var pkcs7 = await cache.TryGetFromCacheAsync(f.Server.Url);
        Assert.StartsWith("-----BEGIN PKCS7-----", pkcs7);

        // The same operator at another desk is served the cached request, signed with the first client name.
        var desk = Connector(reqIds: cache);
        desk.SetClientName("till");
        // Each call still gets a new id even though the signed request is reused, and the server
        // files that id under the fixture's RA code.
        var second = (await desk.GetReqIdAsync()).ReqId;
        Assert.NotEqual(first, second);
        Assert.Equal(StandInFixture.RaCode, f.Server.CaRequests[second].RaId);
        Assert.Equal(pkcs7, await cache.TryGetFromCacheAsync(f.Server.Url));

        // Another operator: the request is signed anew, for them.
        var other = StandInFixture.MakeCertificate("CN=Other operator");
        // Changing OperatorSigner makes the connector sign again. The server then lists the RA
        // under the new certificate's thumbprint, and the cached entry is replaced.
        ca.OperatorSigner = new DefaultOperatorSigner(other);
        await ca.GetReqIdAsync();
        Assert.Contains(StandInFixture.RaCode, f.Server.OperatorRas[other.Thumbprint]);
        Assert.NotEqual(pkcs7, await cache.TryGetFromCacheAsync(f.Server.Url));
    }

    [Fact]
    public async Task PutReq_KeepsTheRequestUnderItsId_UnknownIdIsAnError_BuilderNeedsReqId()
    {
        var ca = Connector();
        var id = await PutAsync(ca, "Jana", "Nováková");
        var body = f.Server.CaRequests[id].Body;
        Assert.Equal("Nováková", (string)body.Element("UserData").Element("Surname"));
        Assert.Equal("Firma s.r.o.", (string)body.Element("UserData").Element("Company").Element("Name"));
        Assert.Equal("PP-7", (string)body.Element("BillingData").Element("PayParentID"));
        Assert.StartsWith("-----BEGIN CERTIFICATE REQUEST-----", (string)body.Element("KeyAndRequestData").Element("Request"));

        // An id the server never handed out gets 404, and no body is kept for it.
        var ex = await Assert.ThrowsAsync<CAServerException>(() => ca.PutReqAsync(Request("424242", "Jana", "Nováková")));
        Assert.Equal("404", ex.Code);
        // With no SetReqID the builder throws RaReqBadDataEx at Build, before anything is sent.
        Assert.Throws<RaReqBadDataEx>(() => new KeyAndRequestDataBuilder().SetRequest(Pkcs10("CN=x")).Build());
    }

    [Fact]
    public async Task GetCertificate_InprocessThenCertissued_CacheKeptThenDropped_CzechTextIntact()
    {
        var cache = new MemoryGetCertCache();
        var ca = Connector(certs: cache);
        var id = (await ca.GetReqIdAsync()).ReqId;
        // Asked before any body is stored, the server answers inprocess, and that answer is cached
        // under the server URL and request id.
        Assert.Equal(CaConnector.GETCERT_STATE_INPROCESS, (await ca.GetCertificateAsync(ById(id))).ReqInfo.State);
        Assert.NotNull(await cache.TryGetFromCacheAsync(f.Server.Url, id, null, null));

        await ca.PutReqAsync(Request(id, "Jan", "Šťastný"));
        var resp = await ca.GetCertificateAsync(ById(id));
        Assert.Equal((CaConnector.GETCERT_STATE_CERTISSUED, id), (resp.ReqInfo.State, resp.ReqInfo.RequestId));
        // Once the answer is certissued, the cached entry for the id is dropped.
        Assert.Null(await cache.TryGetFromCacheAsync(f.Server.Url, id, null, null));

        var cert = X509Certificate2.CreateFromPem(resp.Certificate.Pem);
        // The subject keeps its Czech letters, and the issuer is the server's CA certificate.
        Assert.Equal("CN=Jan Šťastný", cert.Subject);
        Assert.Equal(f.Server.CaCertificate.Subject, cert.Issuer);
        Assert.Contains(cert.Extensions, e => e is X509AuthorityKeyIdentifierExtension);
        // BillingType repeats the request's CertType, and PayParentID repeats its billing data.
        Assert.Equal(("QCA", "PP-7"), (resp.Certificate.BillingType, resp.Certificate.PayParentID));
        Assert.Equal($"Certificate {Sn(cert)} issued to CN=Jan Šťastný", resp.ReqMessage.Message); // Windows-1250 answer
        // Asking by serial returns the same PEM rather than a new certificate, because the server
        // issues only while the request has no certificate.
        Assert.Equal(resp.Certificate.Pem, (await ca.GetCertificateAsync(new GetCertReqBodyBuilder().SetCertSN(Sn(cert)).Build())).Certificate.Pem);
    }

    [Fact]
    public async Task CancelReq_MarksCancelled_GetCertRejected_UnknownIdIsCAServerExceptionWithCodeMessageData()
    {
        var cache = new MemoryGetCertCache();
        var ca = Connector(certs: cache);
        var id = await PutAsync(ca, "Petr", "Zrušený");
        await ca.CancelReqAsync(id);
        Assert.True(f.Server.CaRequests[id].Cancelled);

        // A cancelled request answers rejected with no Certificate, its reject message names the
        // id, and the answer is not cached.
        var resp = await ca.GetCertificateAsync(ById(id));
        Assert.Equal(CaConnector.GETCERT_STATE_REJECTED, resp.ReqInfo.State);
        Assert.Null(resp.Certificate);
        Assert.Contains(id, resp.ReqRejectInfo.CaRejectInfo.Message);
        Assert.Null(await cache.TryGetFromCacheAsync(f.Server.Url, id, null, null));

        var ex = await Assert.ThrowsAsync<CAServerException>(() => ca.CancelReqAsync("no-such-id"));
        // The server's error code, text and data arrive as the exception's Code, Message and
        // NewData.
        Assert.Equal(("404", "Unknown request id no-such-id", "no-such-id"), (ex.Code, ex.Message, ex.NewData));
    }

    [Fact]
    public async Task GetSaveReq_ReturnsTheStoredRequest()
    {
        var ca = Connector();
        var id = await PutAsync(ca, "Eva", "Uložená");
        // The stored body comes back as unformatted XML text in Request, so it is parsed again to
        // compare its fields.
        var saved = XElement.Parse((await ca.GetSaveReqAsync(id)).Request);
        Assert.Equal(id, (string)saved.Element("KeyAndRequestData").Element("ReqID"));
        Assert.Equal("Uložená", (string)saved.Element("UserData").Element("Surname"));
    }

    [Fact]
    public async Task PutRenReq_RenewsAnIssuedCertificate_UnknownSerialIsAnError()
    {
        var ca = Connector();
        var (_, old) = await IssueAsync(ca, "Karel", "Obnovený");
        var id = (await ca.GetReqIdAsync()).ReqId;
        // The renewal uses the id fetched just above; RenewalCertSN and SignCertSN both name the
        // certificate being renewed.
        CA.PutRenReq.PutRenReqReq Renewal(string sn) => new PutRenReqBuilder()
            .SetKeyAndReqData(new KeyAndRequestDataBuilder().SetRequest(Pkcs10("CN=Karel Obnovený")).SetReqID(id).Build())
            .SetCertProps(new PutRenReqCertPropsBuilder().SetRenewalCertSN(sn).SetSignCertSN(sn).SetCertChallengePassword("nove").SetRenewalDate(new DateTime(2030, 5, 1, 10, 0, 0, DateTimeKind.Utc)).Build())
            .SetUserData(new PutRenReqUserDataBuilder().SetEmail("karel@example.cz").SetLanguage("cs").Build())
            .Build();

        // No issued certificate has this serial, so the call gets 404. The server throws before
        // storing anything, so the same id is still free for the call below.
        Assert.Equal("404", (await Assert.ThrowsAsync<CAServerException>(() => ca.PutRenReqAsync(Renewal("999999")))).Code);
        var saved = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("fi-FI"); // time separator '.'
        // The culture is restored in the finally so that other tests keep the usual formatting.
        try { await ca.PutRenReqAsync(Renewal(Sn(old))); }
        finally { CultureInfo.CurrentCulture = saved; }
        var props = f.Server.CaRequests[id].Body.Element("CertificateProperties");
        Assert.Equal(Sn(old), (string)props.Element("RenewalCertSN"));
        // The renewal date still goes out in invariant ISO 8601 UTC form, even though the current
        // culture writes times with dots.
        Assert.Equal("2030-05-01T10:00:00Z", (string)props.Element("RenewalDate"));
        var renewed = X509Certificate2.CreateFromPem((await ca.GetCertificateAsync(ById(id))).Certificate.Pem);
        Assert.Equal(old.Subject, renewed.Subject);
        // The subject is the same because the renewal's own PKCS#10 repeats the CN; the serial
        // differs because every issue takes the next counter value.
        Assert.NotEqual(Sn(old), Sn(renewed));
    }

    [Fact]
    public async Task RevokeCert_MarksRevokedOnlyWithTheChallengePassword()
    {
        var ca = Connector();
        var (id, cert) = await IssueAsync(ca, "Rudolf", "Odvolaný", "tajne");
        // A wrong challenge password gets 403 and leaves the certificate unrevoked.
        var wrong = await Assert.ThrowsAsync<CAServerException>(() => ca.RevokeCertAsync(new RevokeCertReqBuilder().SetCertSN(Sn(cert)).SetCertChallengePassword("jine").Build()));
        Assert.Equal("403", wrong.Code);
        Assert.False(f.Server.CaRequests[id].Revoked);

        await ca.RevokeCertAsync(new RevokeCertReqBuilder().SetCertSN(Sn(cert)).SetCertChallengePassword("tajne").SetCRLReason(CrlReasons.KeyCompromised).Build());
        Assert.True(f.Server.CaRequests[id].Revoked);
    }

    [Fact]
    public async Task GetUserCerts_ListsTheMatchingUsersCertificates_ValidLeavesOutRevoked()
    {
        var ca = Connector();
        // Two certificates go to the same holder, one of them revoked below; a third, for another
        // surname, must not match.
        var (_, kept) = await IssueAsync(ca, "Marie", "Hledaná");
        var (_, revoked) = await IssueAsync(ca, "Marie", "Hledaná");
        await IssueAsync(ca, "Marie", "Jiná");
        await ca.RevokeCertAsync(new RevokeCertReqBuilder().SetCertSN(Sn(revoked)).SetCertChallengePassword("heslo").Build());

        // The search sends "OP" where the request stored "op", and omits the country. The server
        // compares field values and type attributes without case and checks only the fields sent,
        // so the search still matches.
        async Task<List<UserObject>> Find(string surname, GetUserCertsValidity validity) => (await ca.GetUserCertsAsync(new GetUserCertsReqBuilder().SetAddValidityType(validity).SetAddBillingType("QCA")
            .SetUserData(new GetUserCertsUserDataBuilder().SetName("Marie").SetSurname(surname).SetDocument("OP", "123456").Build()).Build())).UserList;
        // Validity valid leaves out the revoked certificate. Single shows that all of the holder's
        // certificates come under one User entry.
        Assert.Equal([Sn(kept)], (await Find("Hledaná", GetUserCertsValidity.valid)).Single().CertificateList.Select(c => c.SerialNumber));
        var all = (await Find("Hledaná", GetUserCertsValidity.all)).Single().CertificateList;
        // Validity all brings the revoked certificate back as well, listed after the kept one.
        Assert.Equal([Sn(kept), Sn(revoked)], all.Select(c => c.SerialNumber));
        Assert.Equal(kept.Thumbprint, X509Certificate2.CreateFromPem(all[0].X509.Pem).Thumbprint);
        // When nothing matches, the UserList is empty and no error is thrown.
        Assert.Empty(await Find("Nikdo", GetUserCertsValidity.all));
    }

    [Fact]
    public async Task GetCert4Card_ReturnsIssuedCertificatesWhoseKeyDigestWasSent()
    {
        var (_, cert) = await IssueAsync(Connector(), "Karta", "Čipová");
        // The issued certificate's SKI is the SHA-1 of its public key bits, which is the digest
        // the server computes for getcert4card.
        var keySha1 = cert.Extensions.OfType<X509SubjectKeyIdentifierExtension>().Single().SubjectKeyIdentifier;
        // The digests go joined by ';'. The server uppercases the text and looks for each
        // certificate's digest inside it, so the extra leading digest does not stop the real one
        // from matching. The OID is SHA-1.
        var resp = await Unsigned().GetCert4CardAsync(new GetCert4CardReqBuilder()
            .SetDigests("1.3.14.3.2.26", "00112233445566778899AABBCCDDEEFF00112233;" + keySha1).SetCertValidity(GetCert4CardValidity.OK).Build());
        Assert.Equal(cert.Thumbprint, X509Certificate2.CreateFromPem(resp.Certificates.Single().CertPem).Thumbprint);
        // The CA certificate always comes back alongside any certificates found.
        Assert.Equal(f.Server.CaCertificate.Thumbprint, X509Certificate2.CreateFromPem(resp.CACertificates).Thumbprint);
    }

    [Fact]
    public void DataForBillingObjectBuilder_BuildAsBase64String_IsTheXmlOfWhatWasSet()
    {
        // The test expects Base64 of an XML document whose root is ICAint. Under it sits
        // DataForBilling version 1, with the hardware id and item id as attributes, and the flag
        // and processing type as element text.
        var base64 = new DataForBillingObjectBuilder().SetAddSaleHardware("HW-1", "7").SetSubmittedPaperConfirmationOfEmployment(true)
            .SetDocProcessing(DocProcessingTypes.electronic).BuildAsBase64String();
        var root = XDocument.Load(new MemoryStream(Convert.FromBase64String(base64))).Root;
        Assert.Equal("ICAint", root.Name);
        var data = root.Element("DataForBilling");
        Assert.Equal(("1", "HW-1", "7"), ((string)data.Attribute("version"), (string)data.Element("SaleHardware").Element("Hardware").Attribute("id"),
            (string)data.Element("SaleHardware").Element("Hardware").Attribute("itemId")));
        Assert.Equal(("true", "electronic"), ((string)data.Element("SubmittedPaperConfirmationOfEmployment"), (string)data.Element("DocProcessing")));
    }

    [Fact]
    public async Task ClearRequestCache_EmptiesReqIdAndCertCaches_KeepsProvCertCache()
    {
        var dir = Path.Combine(Path.GetTempPath(), "provcert-" + Guid.NewGuid().ToString("N"));
        try
        {
            var (reqIds, certs, provCerts) = (new MemoryGetReqIdCache(), new MemoryGetCertCache(), new FileGetProvCertCache(dir));
            var ca = Connector(reqIds, certs, provCerts);
            // An id's getcert before any body is stored answers inprocess and is cached, so all
            // three caches hold an entry before the clear.
            var id = (await ca.GetReqIdAsync()).ReqId;
            await ca.GetCertificateAsync(ById(id));
            await ca.GetProvCertAsync();
            Assert.NotNull(await reqIds.TryGetFromCacheAsync(f.Server.Url));
            Assert.NotNull(await certs.TryGetFromCacheAsync(f.Server.Url, id, null, null));

            // Only the request-bound caches are emptied; the provider certificate survives.
            await ca.ClearRequestCacheAsync();
            Assert.Null(await reqIds.TryGetFromCacheAsync(f.Server.Url));
            Assert.Null(await certs.TryGetFromCacheAsync(f.Server.Url, id, null, null));
            Assert.NotNull(await provCerts.TryGetFromCacheAsync(f.Server.Url));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public async Task Configuration_RaCodeAndClientName_MissingPropsThrowBeforeSending_SignerNeedsAKey()
    {
        var ca = Connector();
        ca.SetRaCodeFromString("CZ");
        ca.SetClientName("front-desk");
        Assert.Throws<ArgumentException>(() => ca.SetClientName("a name far too long"));
        // RA code 67090 is the character code of C (67), a 0 digit, and the code of Z (90), which
        // the server's RaCodeText reads back as "CZ".
        Assert.Equal(67090, ca.RaCode);
        Assert.Equal(67090, f.Server.CaRequests[(await ca.GetReqIdAsync()).ReqId].RaId);

        var sent = f.Server.CaRequests.Count;
        // The request count stays the same, which shows that every connector missing a required
        // property threw before reaching the server.
        foreach (var broken in new Action<CaConnector>[] { c => c.ServerUrl = null, c => c.RaCode = null, c => c.OperatorSigner = null })
        {
            var c = Connector();
            broken(c);
            await Assert.ThrowsAsync<ConnectorRequiredPropBadDataEx>(() => c.GetReqIdAsync());
        }
        Assert.Equal(sent, f.Server.CaRequests.Count);

        var keyless = Connector();
        // The certificate is loaded from its raw bytes alone, so it carries no private key and
        // signing fails with CertificateException.
        keyless.OperatorSigner = new DefaultOperatorSigner(X509CertificateLoader.LoadCertificate(f.OperatorCertificate.RawData));
        await Assert.ThrowsAsync<CertificateException>(() => keyless.GetReqIdAsync());
    }
}
