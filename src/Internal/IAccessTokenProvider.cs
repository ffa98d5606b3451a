/*
 * Internal ITokenProvider that also yields the bare access-token string asynchronously.
 */
using System.Threading.Tasks;
using Microsoft.Rest;

namespace Ixdalin.MapView.Client.Internal
{
    internal interface IAccessTokenProvider : ITokenProvider
    {
        Task<string> GetAccessTokenAsync();
    }
}
