using System;
using System.Xml.Schema;

namespace ZenmeMex.Common.Foundation
{
    /// <summary>
    /// One instance per T for the life of the AppDomain, created on first use.
    /// </summary>
    public static class Singleton<T>
    where T : new()
    {
        /// <summary>
        /// Returns the Singleton instance. Subsequent calls simply  
        /// return 
        /// </summary>
        public static T Instance
        {
            get
            {
                //read thru cache on the main memory
                if (FInstance == null)
                {
                    //full lock
                    lock (FPadlock)
                    {
                        // Checked again inside the lock so that threads which waited on it do not
                        // create a second instance.
                        if (FInstance == null)
                        {
                            FInstance = (T)CreateInstance();
                        }
                    }
                }
                return FInstance;
                // the only and only instance stored in  
                // static memory 
            }

        }

        private static object CreateInstance()
        {
            // Needs a public parameterless constructor. Exceptions from that constructor arrive
            // wrapped in TargetInvocationException.
            return (T)typeof(T).GetConstructor(System.Type.EmptyTypes).Invoke(null);
        }

        //locking engine
        private static readonly object FPadlock = new object();
        private static T FInstance = default(T);

    } //end of class Singleton<T>
}
