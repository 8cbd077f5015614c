// Uses the library as an RA workstation would: asks the CA (here the stand-in, started with
// `dotnet run --project stubs/StandIn`) for a request id, sends a certificate request with a PKCS#10
// made here, and fetches the certificate.
// Usage: dotnet run --project example -- [url] [operator.pfx] [password] [RA code]
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using RAConnection;
using RAConnection.CA.Builders;
using RAConnection.CA.PutReq;
using RAConnection.Common;

var url = args.ElementAtOrDefault(0) ?? "http://127.0.0.1:5088/";
var pfx = args.ElementAtOrDefault(1) ?? Path.Combine("stubs", "operator.pfx");
var password = args.ElementAtOrDefault(2) ?? "standin";
var raCode = args.ElementAtOrDefault(3) ?? "AB";

using var http = new HttpClient();
var ca = new CaConnector(http, null, "example", null, null, null)
{
    ServerUrl = url,
    OperatorSigner = new DefaultOperatorSigner(X509CertificateLoader.LoadPkcs12FromFile(pfx, password)),
};
ca.SetRaCodeFromString(raCode);

// Asks only about the "CA" system and prints the status reported for each tested system.
var test = await ca.TestConAsync(new TestConReqBuilder().AddTestedSystem("CA").Build());
foreach (var system in test.TestedSystems)
    Console.WriteLine($"testcon: {system.System} {system.Status}");

// This one request id ties the calls below together: it goes into the key and request data of
// putreq and into the getcert body.
var reqId = (await ca.GetReqIdAsync()).ReqId;
Console.WriteLine($"request id: {reqId}");

// The key pair is made here and disposed when the program ends; only the PKCS#10 request built
// from it is sent.
using var key = RSA.Create(2048);
var pkcs10 = new CertificateRequest("CN=Jan Novák", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSigningRequestPem();
var address = new AddressBuilder().SetStret("Dlouhá").SetStreetNumber("1").SetCity("Praha").SetZipCode("11000").SetCountry("CZ").Build();
// QscdValue.NotInCard is written as 0 in the request XML.
await ca.PutReqAsync(new PutReqReqBuilder()
    .SetKeyAndRequestData(new KeyAndRequestDataBuilder().SetRequest(pkcs10).SetReqID(reqId).SetQscd(QscdValue.NotInCard).Build())
    .SetCertProps(new PutReqCertPropsBuilder().SetCertChallengePassword("example").SetCertType("QCA").SetMpsvik(false).Build())
    .SetBillingData(new BillingDataBuilder().SetPayParentId("PP-1").Build())
    .SetUserData(new PutReqUserDataBuilder().SetName("Jan").SetSurname("Novák").SetAddress(address).SetDocument("OP", "123456789", "CZ").SetLanguage("cs").Build())
    .Build());
Console.WriteLine("putreq: stored");

var answer = await ca.GetCertificateAsync(new GetCertReqBodyBuilder().SetReqId(reqId).Build());
Console.WriteLine($"certificate state: {answer.ReqInfo.State}");
// The certificate is read only when the answer carries one; otherwise only the request state is
// printed.
if (answer.Certificate != null)
{
    using var certificate = X509Certificate2.CreateFromPem(answer.Certificate.Pem);
    Console.WriteLine($"certificate: {certificate.Subject}, serial {certificate.SerialNumber}, issued by {certificate.Issuer}");
}
