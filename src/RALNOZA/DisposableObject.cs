/*
 * Dispose pattern base: Dispose() and the finalizer both call Dispose(bool), whose base body only
 * sets a one-time disposed flag.
 */
using System;

namespace RALNOZA
{
    public class DisposableObject : IDisposable
    {
        protected virtual void Dispose(bool isDisposing)
        {
            if (!alreadyDisposed)
            {
                alreadyDisposed = true;
            }
        }

        ~DisposableObject()
        {
            Dispose(false);
        }

        private bool alreadyDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running again, since cleanup already ran.
            GC.SuppressFinalize(this);
        }
    }
}
