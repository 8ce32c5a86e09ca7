/*
 * Loads assemblies into a separate application domain so that they can be unloaded later by
 * disposing the loader. The constructor builds a shadow-copying domain with unrestricted
 * permissions and creates a RemoteLoader proxy inside it. LoadAssembly forwards each path across
 * the domain boundary and gets back only the assembly's name. Dispose unloads the whole domain,
 * while the finalizer only marks the instance disposed.
 */
namespace ZenmeMex.Common.Business
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Security;
    using ZenmeMex.Common.Business.DebugLog;

    #region RemoteLoader
    public class DisposableAssemblyLoader : IDisposable
    {
        private AppDomain appDomain;
        private RemoteLoader remoteLoader;
        private bool disposed = false;

        public DisposableAssemblyLoader()
        {
            AppDomainSetup domainSetup = new AppDomainSetup();
            domainSetup.ApplicationName = "DummyDomainForDisposableAssemblyTemp";
            domainSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            domainSetup.PrivateBinPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "private");
            domainSetup.CachePath = TBaseLogMessage.LogFilePath;
            // With shadow copying on, the domain loads copies of the files under ApplicationBase,
            // so the originals on disk are not held open by the load.
            domainSetup.ShadowCopyFiles = "true";
            domainSetup.ShadowCopyDirectories = domainSetup.ApplicationBase;

            this.appDomain = AppDomain.CreateDomain(
                "DummyDomainForDisposableAssemblyLoader",
                null,
                domainSetup,
                new PermissionSet(PermissionState.Unrestricted),
                null
            );

            // RemoteLoader derives from MarshalByRefObject, so this returns a proxy, and every
            // call made on it runs inside the new domain.
            this.remoteLoader = (RemoteLoader)appDomain.CreateInstanceAndUnwrap(
                typeof(RemoteLoader).Assembly.FullName, typeof(RemoteLoader).FullName);
        }

        /// <summary>
        /// Returns the name only: a returned Assembly would be loaded into the calling domain too.
        /// </summary>
        public AssemblyName LoadAssembly(string fullName)
        {
            // The string reaches Assembly.LoadFrom, so it must be a file path rather than an
            // assembly display name.
            return this.remoteLoader.LoadAssembly(fullName);
        }

        #region IDisposable interface

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path unloads the domain; a finalizer call leaves it loaded. An
        /// exception from Unload is swallowed and disposed is still set, so a second Dispose does
        /// not try again.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    try
                    {
                        lock (this)
                        {
                            AppDomain.Unload(this.appDomain);
                            this.appDomain = null;
                        }
                    }
                    catch
                    {
                    }
                }

                this.disposed = true;
            }
        }

        ~DisposableAssemblyLoader()
        {
            Dispose(false);
        }

        private class RemoteLoader : MarshalByRefObject
        {
            public AssemblyName LoadAssembly(string fullName)
            {
                return Assembly.LoadFrom(fullName).GetName();
            }
        }
        #endregion
    } 
    #endregion
}
