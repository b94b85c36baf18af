using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using JaltaTor.EETLibrary.Implementation.Helpers;

namespace JaltaTor.EETLibrary.Implementation
{
    /// <summary>
    /// Client processing a transaction: preparation, sending onto EET service and handling of the response.
    /// </summary>
    internal class EETClient : IEETClient
    {
        /// <summary>
        /// Context of the transaction being processed.
        /// </summary>
        private Context CurrentContext { get; set; }

        #region Public Methods

        /// <summary>
        /// Sends transaction onto EET service.
        /// </summary>
        /// <param name="trzba">Transaction to be sent</param>
        /// <param name="rawCertificate">Bytes of certificate used to sign this transaction</param>
        /// <param name="keyPassword">Password for private key of the certificate</param>
        /// <param name="environment">Environment to which transaction is to be sent</param>
        /// <returns>Confirmation or error in a form of EETVysledek</returns>
        public EETVysledek OdeslatTrzbu(EETTrzba trzba, byte[] rawCertificate, string keyPassword, EETEnvironment environment)
        {
            // Every failure, including certificate and network errors, is returned as a result
            // with an exception instead of being thrown.
            try
            {
                this.Prepare(trzba, rawCertificate, keyPassword, environment);
                this.Send();
                Exception verifyException = this.HandleResponse();
                // A verification failure does not discard the confirmation; it is added as an
                // exception beside it.
                return (EETVysledek)this.Done(verifyException, false);
            }
            catch (Exception ex)
            {
                return (EETVysledek)this.Error(ex, false);
            }
        }

        /// <summary>
        /// Sends transaction given as XML onto EET service.
        /// </summary>
        /// <param name="trzbaXml">Transaction to be sent with ROOT node</param>
        /// <param name="rawCertificate">Certificate used to sign this transaction</param>
        /// <param name="keyPassword">Password for private key of the certificate</param>
        /// <param name="environment">Environment to which transaction is to be sent</param>
        /// <returns>Confirmation or error in a form of EETVysledek XML</returns>
        public string OdeslatTrzbu(string trzbaXml, string rawCertificate, string keyPassword, int environment)
        {
            try
            {
                this.Prepare(trzbaXml, rawCertificate, keyPassword, environment);
                this.Send();
                Exception verifyException = this.HandleResponse();
                // Same flow as the object overload, but the result is returned as serialized XML
                // text.
                return (string)this.Done(verifyException, true);
            }
            catch (Exception ex)
            {
                return (string)this.Error(ex, true);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A new context is created before anything can fail, so Error always has a phase to
        /// report.
        /// </summary>
        private void Prepare(EETTrzba trzba, byte[] rawCertificate, string keyPassword, EETEnvironment environment)
        {
            this.BeginPrepare();
            this.CurrentContext.Trzba = trzba;
            this.CurrentContext.Certificate = CertificateHelper.CreateCertificate(rawCertificate, keyPassword);
            this.CurrentContext.Environment = environment;
            this.EndPrepare();
        }

        /// <summary>
        /// The certificate string is turned into bytes with the system default ANSI code page, so
        /// it must hold the raw file bytes one per character in that code page.
        /// </summary>
        private void Prepare(string trzbaXml, string rawCertificate, string keyPassword, int environment)
        {
            this.BeginPrepare();
            this.CurrentContext.Trzba = (EETTrzba)XmlHelper.DeserializeString(trzbaXml, typeof(EETTrzba));
            this.CurrentContext.Certificate = CertificateHelper.CreateCertificate(Encoding.Default.GetBytes(rawCertificate), keyPassword);
            // The integer is cast without a range check; an undefined value is passed on as is.
            this.CurrentContext.Environment = (EETEnvironment)environment;
            this.EndPrepare();
        }

        /// <summary>
        /// Creates a new context for the transaction.
        /// </summary>
        private void BeginPrepare()
        {
            this.CurrentContext = new Context();
            this.CurrentContext.Phase = EETClientPhase.PREPARATION;
        }

        /// <summary>
        /// Computes control codes and creates signed request.
        /// </summary>
        private void EndPrepare()
        {
            // Control codes must be computed before the request is built, or the signed XML lacks
            // them.
            this.CurrentContext.Trzba.InitializeKontrolniKody(this.CurrentContext.Certificate);
            this.CurrentContext.Request = new SoapMessage(this.CurrentContext.Trzba.GetXml(), this.CurrentContext.Certificate);
        }

        /// <summary>
        /// Calls the web service with the prepared request.
        /// </summary>
        private void Send()
        {
            this.CurrentContext.Phase = EETClientPhase.SENDING;
            // The phase is set first, so a network failure is reported as the sending phase.
            this.CurrentContext.Response = ServiceClient.Instance.CallWebService(this.CurrentContext.Request, this.CurrentContext.Environment);
        }

        /// <summary>
        /// Parses the response and verifies its signature when the transaction was confirmed.
        /// </summary>
        /// <returns>Exception encountered during verification or null</returns>
        private Exception HandleResponse()
        {
            Exception verifyException = null;
            this.CurrentContext.Phase = EETClientPhase.HANDLING;
            this.CurrentContext.Result = EETVysledek.HandleResponse(this.CurrentContext.Response, this.CurrentContext.Trzba);

            // Only a confirmed response has its signature verified; error responses are returned
            // unverified.
            if (this.CurrentContext.Result.OdpovedSpecified && this.CurrentContext.Result.Odpoved.PotvrzeniSpecified)
            {
                verifyException = this.VerifyResponseWithErrorChecking();
            }
            return verifyException;
        }

        private Exception VerifyResponseWithErrorChecking()
        {
            Exception verifyException = null;
            try
            {
                // The meaning of the true argument is defined in SoapMessage.
                this.CurrentContext.Response.Verify(true);
            }
            catch (Exception ex)
            {
                verifyException = new Exception(ResourceHelper.GetString("error_verifyMessage") + ex.Message);
            }
            return verifyException;
        }

        /// <summary>
        /// The context is cleared after use, so one client instance handles only one transaction at
        /// a time and is not safe for parallel calls.
        /// </summary>
        private object Done(Exception verifyResponseException, bool serialize = false)
        {
            EETVysledek vysledek = this.CurrentContext.Result;
            if (verifyResponseException != null)
            {
                vysledek.IncludeVerifyResponseException(verifyResponseException);
            }
            this.CurrentContext = null;

            if (!serialize)
            {
                return vysledek;
            }
            return vysledek.GetXml().OuterXml;
        }

        private object Error(Exception exception, bool serialize = false)
        {
            // Phase shows where processing stopped: preparation, sending or handling.
            EETVysledek vysledek = EETVysledek.HandleException(exception, this.CurrentContext.Phase, this.CurrentContext.Trzba);
            this.CurrentContext = null;

            if (!serialize)
            {
                return vysledek;
            }
            return vysledek.GetXml().OuterXml;
        }

        #endregion

        /// <summary>
        /// Data of the transaction being processed.
        /// </summary>
        private class Context
        {
            public EETTrzba Trzba { get; set; }

            public X509Certificate2 Certificate { get; set; }

            public EETEnvironment Environment { get; set; }

            public SoapMessage Request { get; set; }

            public SoapMessage Response { get; set; }

            public EETVysledek Result { get; set; }

            public EETClientPhase Phase { get; set; }
        }
    }
}
