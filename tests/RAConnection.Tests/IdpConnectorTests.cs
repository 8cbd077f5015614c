/*
 * Checks that IdpConnector sends an applicant's identification to the fixture's server, and that
 * the request builders reject incomplete data. Each test gets a connector set up by the shared
 * fixture and sends a request built by Request. It then reads what the server recorded in
 * Identifications, or inspects the exception. The class shares one server, so each test uses its
 * own primary document number (AB123, CD456) to keep its records apart.
 */
using RAConnection.Exceptions;
using RAConnection.IdP.Identification;
using Xunit;

namespace RAConnection.Tests;

public class IdpConnectorTests(StandInFixture f) : IClassFixture<StandInFixture>
{
    /// <summary>
    /// f.Configure hands back the connector it was given, so every call yields a new connector
    /// already pointed at the fixture's server.
    /// </summary>
    IdpConnector Connector() => f.Configure(new IdpConnector(null, f.Http, "desk"));

    /// <summary>
    /// Only the given name and the primary document number vary. The second document EL123 and the
    /// Brno address are fixed, and the first test reads them back.
    /// </summary>
    static IdentificationReq Request(string name, string document) => new IdentificationReqBuilder()
        .SetUserData(new IdentificationUserDataObjectBuilder().SetName(name).SetSurname("Nováková").SetBirthDate("1980-02-03")
            .SetDocument(new IdentificationDocument(IdentificationDocumentType.IdentityCard, document, "CZ"))
            .SetDocument2(new IdentificationDocument(IdentificationDocumentType.DrivingLicence, "EL123", "CZ"))
            .SetAddress(new AddressBuilder().SetStreet("Hlavní").SetHouseNumber("12").SetCity("Brno").SetZipCode("60200").SetCountry("CZ").Build())
            .Build())
        .Build();

    [Fact]
    public async Task IdentifyApplicant_IsRecorded()
    {
        await Connector().IdentifyApplicantAsync(Request("Jana", "AB123"));

        // The server keys each record by the primary document's type, country and number, in that
        // order.
        var user = f.Server.Identifications["IdentityCard CZ AB123"];
        // The stored record is XML, so each element is cast to string. City is read from inside
        // Address.
        Assert.Equal(("Jana", "Nováková", "EL123", "Brno"),
            ((string)user.Element("Name"), (string)user.Element("Surname"), (string)user.Element("Document2"), (string)user.Element("Address")?.Element("City")));
    }

    [Fact]
    public async Task IdentifyApplicant_DocumentKnownUnderOtherName_ThrowsIdPIdentificationException()
    {
        var connector = Connector();
        // This first call records CD456 under Eva, so the second call with the same document and
        // the name Olga conflicts.
        await connector.IdentifyApplicantAsync(Request("Eva", "CD456"));

        var e = await Assert.ThrowsAsync<IdPIdentificationException>(() => connector.IdentifyApplicantAsync(Request("Olga", "CD456")));

        // The server's code and message come back as Code and Message, and the conflicting
        // document key comes back as NewData.
        Assert.Equal(("409", "Document already identified under another name", "IdentityCard CZ CD456"), (e.Code, e.Message, e.NewData));
    }

    [Fact]
    public void Builders_MissingRequiredField_ThrowRaReqBadDataEx()
    {
        // Build is passed as a method group, so it runs inside Assert.Throws; an empty builder
        // fails on UserData.
        Assert.Equal("UserData is required.", Assert.Throws<RaReqBadDataEx>(new IdentificationReqBuilder().Build).Message);
        var user = new IdentificationUserDataObjectBuilder().SetName("Jana").SetSurname("Nováková")
            .SetDocument(new IdentificationDocument(IdentificationDocumentType.Passport, "P1", "CZ"));
        Assert.Equal("BirthNumber or BirthDate is required.", Assert.Throws<RaReqBadDataEx>(user.Build).Message);
        // Street is not set either, yet the reported message names City.
        Assert.Equal("City is required.", Assert.Throws<RaReqBadDataEx>(
            new AddressBuilder().SetHouseNumber("12").SetZipCode("60200").SetCountry("CZ").Build).Message);
    }
}
