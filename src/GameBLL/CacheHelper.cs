/*
 * Creates the system web proxy once and hands the same IWebProxy to every caller. The
 * double-checked lock in Instance makes sure that concurrent first calls build only one instance.
 */
using System.Net;

namespace Faster.GameBLL
{
    public class CacheHelper
    {
        private static CacheHelper instance = null;
        private static readonly object syncRoot = new object();

        private IWebProxy proxy;

        private CacheHelper()
        {
            proxy = WebRequest.GetSystemWebProxy();
        }

        public static CacheHelper Instance
        {
            get
            {
                // Fast path that takes no lock once the instance exists; the second null check
                // inside the lock covers threads that were waiting.
                if (instance != null) return instance;

                lock (syncRoot)
                {
                    if (instance == null) instance = new CacheHelper();
                    return instance;
                }
            }
        }

        public IWebProxy Proxy
        {
            get { return proxy; }
        }
    }
}
