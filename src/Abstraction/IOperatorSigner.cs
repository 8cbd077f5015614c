/*
 * Signs raw request bytes asynchronously and returns the signed result as a byte array.
 */
using System.Threading.Tasks;

namespace RAConnection.Abstraction
{
    public interface IOperatorSigner
    {
        public Task<byte[]> SignRequestDataAsync(byte[] requestData);
    }
}
