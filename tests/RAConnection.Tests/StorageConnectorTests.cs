/*
 * Tests StorageConnector: the connection check, storing a certificate request's documents, storing
 * an agreement's documents, and builder validation. After each put, the test reads the fixture
 * server's StoredDocuments for the request id. This is a list of StoredDocument values (type,
 * format, content, signature) in the order the server recorded them. Each test uses its own
 * request id because the server is shared.
 */
using RAConnection.Exceptions;
using RAConnection.Storage.Builders;
using RAConnection.Storage.PutCertificateRequest;
using StandIn;
using Xunit;

namespace RAConnection.Tests;

public class StorageConnectorTests(StandInFixture f) : IClassFixture<StandInFixture>
{
    StorageConnector Connector() => f.Configure(new StorageConnector(null, "desk", f.Http));

    [Fact]
    public async Task TestConnection_NeedsNoOperator()
    {
        // There is no f.Configure call, so the connection test must work with only ServerUrl set.
        await new StorageConnector(null, "desk", f.Http) { ServerUrl = f.Server.Url }.TestConnectionAsync();
    }

    [Fact]
    public async Task PutCertificateRequest_StoresDocumentsUnderReqId()
    {
        // The third argument of SetProtocol is the signature, and the additional document is given
        // none.
        var req = new PutCertificateRequestReqBuilder().SetOperatorCertificate("0A1B", "AK01").SetPayParent("PP7").SetReqId("1001")
            .SetCertType("QC").SetCertProfile("PERSON").SetProtocol("cHJvdG9jb2w=", StorageFileFormats.pdf, "c2ln")
            .SetAdditionalDocument("ID_COPY", "aWQ=", StorageFileFormats.png).Build();

        await Connector().PutCertificateRequestAsync(req);

        // PROTOCOL is stored before the additional document. The format is recorded as the
        // lowercase enum name, and a missing signature is null.
        Assert.Equal([new StoredDocument("PROTOCOL", "pdf", "cHJvdG9jb2w=", "c2ln"), new("ID_COPY", "png", "aWQ=", null)],
            f.Server.StoredDocuments["1001"]);
    }

    [Fact]
    public async Task PutCertificateAgreement_StoresAgreementProtocolAndConsent()
    {
        // SetProtocol and SetAgreement take no format here.
        var req = new PutCertAgreementReqBuilder().SetApplicantCertificate("01", "AK01").SetOperatorCertificate("0A1B", "AK01")
            .SetIssuedCertificate("7F", "AK02").SetReqId("1002").SetCertType("QC")
            .SetConsentOfMpsv("Y29uc2VudA==", StorageFileFormats.jpg).SetProtocol("cHJvdG9jb2w=").SetAgreement("YWdyZWVtZW50").Build();

        await Connector().PutCertificateAgreementAsync(req);

        // Both of those are stored as pdf, in the order agreement, protocol, consent. This holds
        // even though the builder set the consent first.
        Assert.Equal([new StoredDocument("AGREEMENT", "pdf", "YWdyZWVtZW50", null), new("PROTOCOL", "pdf", "cHJvdG9jb2w=", null),
            new("CONSENT_TO_THE_RELEASE_OF_IK_MPSV", "jpg", "Y29uc2VudA==", null)], f.Server.StoredDocuments["1002"]);
    }

    [Fact]
    public void Builders_MissingRequiredField_ThrowRaReqBadDataEx()
    {
        // An additional document is present, but without a protocol the build still fails: other
        // documents do not meet the requirement.
        var request = new PutCertificateRequestReqBuilder().SetOperatorCertificate("0A1B", "AK01").SetPayParent("PP7").SetReqId("1")
            .SetCertType("QC").SetCertProfile("PERSON").SetAdditionalDocument("ID_COPY", "aWQ=", StorageFileFormats.png);
        Assert.Equal("Atleast document PROTOCOL is required", Assert.Throws<RaReqBadDataEx>(request.Build).Message);

        var agreement = new PutCertAgreementReqBuilder().SetApplicantCertificate("01", "AK01").SetOperatorCertificate("0A1B", "AK01")
            .SetIssuedCertificate("7F", "AK02").SetReqId("1").SetCertType("QC").SetProtocol("cHJvdG9jb2w=");
        // The agreement builder has a protocol but no agreement, so Build fails on the agreement.
        Assert.Equal("Agreement is required", Assert.Throws<RaReqBadDataEx>(agreement.Build).Message);
    }
}
