using System;



namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Base class for the standard dispose pattern: the finalizer calls Dispose(false), and an
    /// explicit Dispose calls Dispose(true) and suppresses finalization.
    /// </summary>
    public abstract class BaseDispose : System.IDisposable
    {
        // Copy this code each time you need to implement IDisposable
        // in a derived class.
        protected bool disposed = false;
        protected abstract void Dispose(bool disposing);
        ~BaseDispose()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            // Called after Dispose(true), so the finalizer never runs cleanup a second time.
            GC.SuppressFinalize(this);
        }
    }
}
