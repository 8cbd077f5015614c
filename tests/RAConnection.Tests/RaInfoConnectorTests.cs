/*
 * Tests RaInfoConnector's message inbox: reading unread messages, confirming them and listing
 * history. A test creates messages by storing documents through a StorageConnector under the same
 * RA code, then reads them back through RaInfoConnector. Titles and texts arrive base64-encoded
 * and are decoded with Text before comparing.
 */
using System.Text;
using RAConnection.Exceptions;
using RAConnection.Storage.Builders;
using RAConnection.Storage.PutCertificateRequest;
using Xunit;

namespace RAConnection.Tests;

/// <summary>
/// The stand-in's messages come from its own events: here documents stored for a request id.
/// Each test works under its own RA code, so it sees only its own messages.
/// </summary>
public class RaInfoConnectorTests(StandInFixture f) : IClassFixture<StandInFixture>
{
    /// <summary>
    /// This is generic so that both StorageConnector and RaInfoConnector keep their own type. It
    /// returns the connector itself, not the result of SetRaCodeFromString, so calls can chain on
    /// it.
    /// </summary>
    T Configure<T>(T connector, string raCode) where T : BaseConnector
    {
        f.Configure(connector).SetRaCodeFromString(raCode);
        return connector;
    }

    /// <summary>
    /// Each call stores one PROTOCOL pdf under reqId, which the server reports as one message with
    /// text "Request {reqId}: PROTOCOL".
    /// </summary>
    Task StoreDocuments(string raCode, string reqId) => Configure(new StorageConnector(null, "desk", f.Http), raCode)
        .PutCertificateRequestAsync(new PutCertificateRequestReqBuilder().SetOperatorCertificate("0A1B", "AK01").SetPayParent("PP7")
            .SetReqId(reqId).SetCertType("QC").SetCertProfile("PERSON").SetProtocol("cHJvdG9jb2w=", StorageFileFormats.pdf).Build());

    static string Text(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64));

    [Fact]
    public async Task TestConnection_NeedsNoOperator()
    {
        // Only ServerUrl is set, with no f.Configure call and no RA code, so a connection test
        // must pass without them.
        await new RaInfoConnector(null, "desk", f.Http) { ServerUrl = f.Server.Url }.TestConnectionAsync();
    }

    [Fact]
    public async Task GetUnreadMessage_ListsMessageUntilConfirmed()
    {
        var raInfo = Configure(new RaInfoConnector(null, "desk", f.Http), "AC");
        await StoreDocuments("AC", "3001");

        // Assert.Single fails if another test's message were visible, which is why each test works
        // under its own RA code.
        var message = Assert.Single((await raInfo.GetUnreadMessageAsync()).Messages);
        Assert.Equal((false, "Documents stored", "Request 3001: PROTOCOL"), (message.IsUrgent, Text(message.TitleBase64Str), Text(message.TextBase64Str)));

        await raInfo.ConfirmReadMessageAsync(message.Id);
        Assert.Empty((await raInfo.GetUnreadMessageAsync()).Messages);
    }

    [Fact]
    public async Task GetHistory_ListsReadAndUnreadWithDisplayTime()
    {
        var raInfo = Configure(new RaInfoConnector(null, "desk", f.Http), "AD");
        await StoreDocuments("AD", "3002");
        await StoreDocuments("AD", "3003");
        // Only the first unread message (request 3002) is confirmed, so the history below holds
        // one read message and one unread.
        await raInfo.ConfirmReadMessageAsync((await raInfo.GetUnreadMessageAsync()).Messages[0].Id);

        var history = (await raInfo.GetHistoryAsync()).Messages;

        // History lists read and unread messages together, in the order the documents were stored.
        Assert.Equal(["Request 3002: PROTOCOL", "Request 3003: PROTOCOL"], history.Select(m => Text(m.TextBase64Str)));
        // DisplayTime is a string parsed as a local time and must fall within the last minute.
        Assert.All(history, m => Assert.InRange(DateTime.Parse(m.DisplayTime), DateTime.Now.AddMinutes(-1), DateTime.Now));
    }

    [Fact]
    public async Task ConfirmReadMessage_UnknownId_ThrowsCAServerException()
    {
        // Message id 999 is never issued, so the server rejects the confirmation.
        var e = await Assert.ThrowsAsync<CAServerException>(() => f.Configure(new RaInfoConnector(null, "desk", f.Http)).ConfirmReadMessageAsync(999));

        Assert.Equal(("404", "Unknown message id", "999"), (e.Code, e.Message, e.NewData));
    }
}
