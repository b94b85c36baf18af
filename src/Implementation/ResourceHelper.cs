using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;

namespace JaltaTor.EETLibrary.Implementation
{
    /// <summary>
    /// Helper for accessing resources.
    /// </summary>
    internal static class ResourceHelper
    {
        /// <summary>
        /// One manager per thread, created on first use in that thread, because IgnoreCase is set
        /// per call.
        /// </summary>
        [ThreadStatic]
        private static ResourceManager resourceManager;

        /// <summary>
        /// Retrieves string value from a resource file.
        /// </summary>
        /// <param name="name">Name of the string.</param>
        /// <param name="ignoreCase">Sets ignore case flag of resource manager.</param>
        /// <returns>Resource string.</returns>
        public static string GetString(string name, bool ignoreCase = false)
        {
            if (null == resourceManager)
            {
                resourceManager = new ResourceManager("JaltaTor.EETLibrary.Implementation.Resources", Assembly.GetExecutingAssembly());
            }

            resourceManager.IgnoreCase = ignoreCase;
            // Returns null for an unknown name, so String.Format on such a message throws.
            return resourceManager.GetString(name);
        }
    }
}
