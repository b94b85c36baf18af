/*
 * Sends a SOAP sales-registration message to the testing or production endpoint and returns the
 * reply. Each thread lazily gets its own client, whose constructor sets the SOAP action and
 * registers the library license key. CallWebService picks the URL, posts the UTF-8 XML over TLS
 * 1.2 and HTTP/1.1, buffers the reply in memory and wraps it in a new SoapMessage. A server
 * certificate is accepted only if a chain can be built for it, and every failure reaches the
 * caller as a plain Exception with a localized message.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SBHTTPSClient;
using SBHTTPSCommon;
using SBHTTPSConstants;
using SBSimpleSSL;
using SBSSLCommon;
using SBUtils;
using SBX509;

namespace JaltaTor.EETLibrary.Implementation
{
    /// <summary>
    /// Client to call the EET sales registration web service
    /// </summary>
    internal class ServiceClient
    {
        #region Constants
        /// <summary>
        /// The SecureBlackbox license key.
        /// </summary>
        private const String SBLICENCE = "YOUR_SECUREBLACKBOX_LICENSE_KEY";

        private const String TESTING_URL = "https://pg.eet.cz:443/eet/services/EETServiceSOAP/v3";

        private const String PRODUCTION_URL = "https://prod.eet.cz:443/eet/services/EETServiceSOAP/v3";

        private const Int32 TIMEOUT = 5000;
        #endregion

        /// <summary>
        /// ThreadStatic gives each thread its own field, so the null check and creation in Instance
        /// need no lock.
        /// </summary>
        [ThreadStatic()]
        private static ServiceClient instance;
        /// <summary>
        /// SOAPAction header value sent with every request; it is set once in the constructor.
        /// </summary>
        private string action;


        public static ServiceClient Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ServiceClient();
                }

                return instance;
            }
        }


        private ServiceClient()
        {
            InitializeServiceInfo();
            // The license key is registered before any TElHTTPSClient is created in
            // CallWebService.
            SBUtils.__Global.SetLicenseKey(SBLICENCE);
        }

        private void InitializeServiceInfo()
        {
            action = "OdeslaniTrzby";
        }

        public SoapMessage CallWebService(SoapMessage message, EETEnvironment environment)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // An unsupported environment throws here, inside the try, so the caller sees
                    // it rewrapped by the last catch as a service-failure message.
                    string url = GetServiceUrl(environment);

                    // Content length is the UTF-8 byte count, not the character count: the two
                    // characters "čž" give 4 bytes.
                    byte[] sbuf = Encoding.UTF8.GetBytes(message.Document.OuterXml);
                    
                    using (TElHTTPSClient httpsClient = new TElHTTPSClient())                                                                     
                    {
                        ((TElHTTPParams) httpsClient.RequestParameters).ContentLength = sbuf.Length;
                        ((TElHTTPParams) httpsClient.RequestParameters).ContentType =
                            "text/xml;charset=UTF-8";

                        httpsClient.RequestHeaders.Add("SOAPAction", action);
                        httpsClient.OutputStream =  ms;
                        httpsClient.SocketTimeout = TIMEOUT;
                        httpsClient.HTTPVersion = TSBHTTPVersion.hv11;
                        httpsClient.Versions = SBSSLConstants.__Global.sbTLS12;
                        httpsClient.OnCertificateValidate += TElHTTPSClient_OnCertificateValidate;
                        
                        httpsClient.Post(url, sbuf);

                        // Writing the response moves the stream position to its end; without this
                        // rewind ReadToEnd would return an empty string.
                        ms.Position = 0;
                        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
                        string resultString = sr.ReadToEnd();
                        return new SoapMessage(resultString);
                    }
                }
            }
            catch (WebException ex)
            {
                // Only a timeout gets its own message; other web errors append the exception text
                // as detail.
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    throw new Exception(ResourceHelper.GetString("error_serviceTimeout", false));
                }

                throw new Exception(
                    string.Format("{0} Detail: {1}", ResourceHelper.GetString("error_serviceFailed", false),
                        ex.Message));
            }
            catch (Exception ex)
            {
                throw new Exception(ResourceHelper.GetString("error_serviceFailed", false) + " " + ex.Message);
            }
        }

        private static void TElHTTPSClient_OnCertificateValidate(object Sender, TElX509Certificate X509Certificate, ref bool Validate)
        {
            // Starts as rejected, so a missing certificate or missing certificate bytes refuses
            // the connection.
            Validate = false;
            if (X509Certificate == null || X509Certificate.CertificateBinary == null)
            {
                return;
            }

            X509Certificate2 certificate = new X509Certificate2(X509Certificate.CertificateBinary);
            X509Chain chain = new X509Chain();
            // No revocation check is made; the result of Build alone decides acceptance.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            Validate = chain.Build(certificate);
        }

        private String GetServiceUrl(EETEnvironment environment)
        {
            switch (environment)
            {
                case EETEnvironment.TESTING:
                    return TESTING_URL;
                case EETEnvironment.PRODUCTION:
                    return PRODUCTION_URL;
                default:
                    throw new NotSupportedException("Unsupported eet environment");
            }
        }

    }
}
