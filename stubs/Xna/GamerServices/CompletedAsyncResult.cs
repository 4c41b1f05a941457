// Stand-in of the XNA 3.1 API: the result of a Guide or network call that completes at once.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// An asynchronous call that was already complete when its Begin method returned; it holds
    /// the call's result, or the error its End method throws.
    /// </summary>
    internal sealed class CompletedAsyncResult : IAsyncResult
    {
        private object result;
        private Exception error;
        private object asyncState;
        private ManualResetEvent waitHandle;

        private CompletedAsyncResult(object result, Exception error, object asyncState)
        {
            this.result = result;
            this.error = error;
            this.asyncState = asyncState;
        }

        /// <summary>
        /// Completes a call: the callback runs before the Begin method returns.
        /// </summary>
        internal static IAsyncResult Complete(object result, Exception error, AsyncCallback callback, object asyncState)
        {
            CompletedAsyncResult asyncResult = new CompletedAsyncResult(result, error, asyncState);
            if (callback != null)
                callback(asyncResult);
            return asyncResult;
        }

        /// <summary>
        /// The result of the call begun with asyncResult, or its error thrown.
        /// </summary>
        internal static T End<T>(IAsyncResult asyncResult)
        {
            CompletedAsyncResult completed = asyncResult as CompletedAsyncResult;
            if (completed == null)
                throw new ArgumentException("The IAsyncResult was not returned by the matching Begin method.", "asyncResult");
            if (completed.error != null)
                throw completed.error;
            return (T)completed.result;
        }

        public object AsyncState { get { return this.asyncState; } }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                if (this.waitHandle == null)
                    this.waitHandle = new ManualResetEvent(true);
                return this.waitHandle;
            }
        }

        public bool CompletedSynchronously { get { return true; } }

        public bool IsCompleted { get { return true; } }
    }
}
