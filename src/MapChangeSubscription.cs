using System;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Disposal is delegated to the supplied function, as in StateSubscription.
    /// </summary>
    public class MapChangeSubscription : IMapChangeSubscription
    {
        private readonly Func<ValueTask> _disposeFunc;

        public MapChangeSubscription(Func<ValueTask> disposeFunc)
        {
            _disposeFunc = disposeFunc ?? throw new ArgumentNullException(nameof(disposeFunc));
        }

        /// <inheritdoc />
        public Task DisposeAsync()
        {
            return _disposeFunc().AsTask();
        }
    }
}
