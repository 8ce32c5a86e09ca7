using System;

namespace ZenmeMex.Common.Business
{
	/// <summary>
	/// work as the dispose pattern
	/// </summary>
	public abstract class BaseDispose : IDisposable
	{
		~BaseDispose()
		{
			// Call the private Dispose(bool) helper and indicate
			// that we are implicitly disposing
			Dispose(false);
		}
		/// <summary>
		/// Subclasses check and set disposed themselves. When disposing is false the call comes
		/// from the finalizer, so touch only unmanaged state.
		/// </summary>
		protected abstract void Dispose(bool disposing);
		public void Dispose()
		{
			// Call the private Dispose(bool) helper and indicate
			// that we are explicitly disposing
			Dispose(true);

			// Tell the GC that the Finalize process no longer needs
			// to be run for this object.
			System.GC.SuppressFinalize(this);
		}
		protected bool disposed;  // false
	}
}
