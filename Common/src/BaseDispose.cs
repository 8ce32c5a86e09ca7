/*
 * Gives subclasses the standard dispose pattern: Dispose() runs Dispose(true) and skips
 * finalization, and the finalizer runs Dispose(false).
 */
using System;

namespace ZenmeMex.Common
{
    public abstract class BaseDispose : IDisposable
    {
        protected Boolean disposed;

        protected abstract void Dispose(Boolean disposing);

        ~BaseDispose()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
