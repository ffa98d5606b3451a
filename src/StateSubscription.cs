/*
 * Wraps a caller-supplied function as a disposable subscription. DisposeAsync runs that function
 * and returns its task, invoking it again on every call, and a null function is rejected at
 * construction.
 */
using System;
using System.Threading.Tasks;

#nullable enable

namespace Ixdalin.MapView.Client
{
    public class StateSubscription : IStateSubscription
    {
        private readonly Func<Task> _completionTaskFunc;

        public StateSubscription(Func<Task> completionTaskFunc)
        {
            _completionTaskFunc = completionTaskFunc ?? throw new ArgumentNullException(nameof(completionTaskFunc));
        }

        /// <inheritdoc />
        public Task DisposeAsync()
        {
            return _completionTaskFunc();
        }
    }
}
