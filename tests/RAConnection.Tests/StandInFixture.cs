using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using RAConnection;
using RAConnection.Common;
using StandIn;

namespace RAConnection.Tests;

/// <summary>
/// One in-process stand-in per test class, on a free loopback port, and an operator certificate
/// made at test time, handed in through DefaultOperatorSigner as a caller would.
/// </summary>
public sealed class StandInFixture : IDisposable
{
    public const string RaCodeText = "AB";
    /// <summary>What SetRaCodeFromString makes of <see cref="RaCodeText"/>: "65" "0" "66".</summary>
    public const int RaCode = 65066;

    public StandInServer Server { get; }
    public X509Certificate2 OperatorCertificate { get; } = MakeCertificate("CN=Operator");
    public HttpClient Http { get; } = new();

    public StandInFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = new StandInServer(port);
        Server.Start();
    }

    public static X509Certificate2 MakeCertificate(string subject)
    {
        using var key = RSA.Create(2048);
        var req = new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
    }

    /// <summary>Points a connector at the stand-in and sets the operator and RA code.</summary>
    public T Configure<T>(T connector) where T : BaseConnector
    {
        connector.ServerUrl = Server.Url;
        connector.OperatorSigner = new DefaultOperatorSigner(OperatorCertificate);
        connector.SetRaCodeFromString(RaCodeText);
        return connector;
    }

    public void Dispose()
    {
        Server.Dispose();
        Http.Dispose();
    }
}
