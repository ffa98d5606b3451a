using System;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Options that MapViewClientFactory applies to the clients it creates.
    /// </summary>
    public class MapViewClientOptions
    {
        /// <summary>
        /// Supplies the bearer token for every request and hub connection; null sends none.
        /// </summary>
        public Func<Task<string>> TokenProvider { get; set; }
    }
}
