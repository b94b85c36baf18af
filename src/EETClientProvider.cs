/*
 * Gives each thread one lazily created provider holding a single EETClient, exposed as IEETClient.
 */
using JaltaTor.EETLibrary.Implementation;

namespace JaltaTor.EETLibrary
{
    public class EETClientProvider
    {
        #region Singleton

        /// <summary>
        /// Each thread gets its own copy of this field, so the unlocked null check creates one
        /// provider per thread.
        /// </summary>
        [System.ThreadStatic]
        private static EETClientProvider instance;

        public static EETClientProvider Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EETClientProvider();
                }

                return instance;
            }
        }

        #endregion

        private IEETClient client;

        private EETClientProvider()
        {
            // Created once per provider, so every Client read on a given thread returns the same
            // object.
            client = new EETClient();
            
        }
       
        public IEETClient Client { get { return client; } }
    }
}
