/*
 * Declares the calls to the RA info message service: a connection test, fetching unread messages
 * and the message history, and confirming one message as read by its id.
 */
using System.Threading.Tasks;
using RAConnection.RaInfo.GetHistory;
using RAConnection.RaInfo.GetUnreadMessage;

namespace RAConnection.Abstraction
{
    /// <summary>
    /// Connector to the RA info message service.
    /// </summary>
    public interface IRaInfoConnector
    {
        public Task TestConnectionAsync();
        public Task<GetUnreadMessageResp> GetUnreadMessageAsync();
        public Task<GetHistoryResp> GetHistoryAsync();
        public Task ConfirmReadMessageAsync(int messageId);
    }
}
