using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace JaltaTor.EETLibrary.Com
{
    /// <summary>
    /// Class allowing access to EET service from COM.
    /// </summary>
    [ProgId("JaltaTor.EETLibrary.Com.EETClient.201611301")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IEETComClient))]
    public class EETClientCom : IEETComClient
    {
        /// <summary>
        /// Method for sending transaction onto EET service.
        /// </summary>
        /// <param name="trzbaXml">Transaction to be sent with ROOT node</param>
        /// <param name="rawCertificate">Certificate used to sign this transaction</param>
        /// <param name="keyPassword">Password for private key of the certificate</param>
        /// <param name="environment">Environment to which transaction is to be sent</param>
        /// <returns>Confirmation or error in a form of EETVysledek</returns>
        public string OdeslatTrzbu(string trzbaXml, string rawCertificate, string keyPassword, int environment)
        {
            // Every call goes through one shared client instance, so the result depends on that
            // client holding a single transaction context at a time. Errors come back inside the
            // returned XML rather than as COM exceptions.
            return EETClientProvider.Instance.Client.OdeslatTrzbu(trzbaXml, rawCertificate, keyPassword, environment);
        }
    }
}
