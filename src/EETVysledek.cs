using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using JaltaTor.EETLibrary.Implementation;
using JaltaTor.EETLibrary.Implementation.Helpers;

namespace JaltaTor.EETLibrary
{
    /// <summary>
    /// ObjectModel class holding entire EET response including sent transaction.
    /// Used for serialization and deserialization.
    /// </summary>
    [Serializable]
    [XmlRoot("Vysledek")]
    public class EETVysledek
    {
        /// <summary>
        /// Handles actual testing environment response by extracting certain parts into relevant
        /// ObjectModel fields.
        /// </summary>
        /// <param name="soapResponse">Actual response of webservice</param>
        /// <param name="trzba">ObjectModel Trzba</param>
        /// <returns>EET Testing Environment Response in a form of ObjectModel (EETVysledek)</returns>
        internal static EETVysledek HandleResponse(SoapMessage soapResponse, EETTrzba trzba)
        {
            // Parse fails with a generic message when the body cannot be read, so the caller sees
            // the response-parse error rather than the XML fault.
            EETVysledek vysledek = EETVysledek.Parse(soapResponse);
            // The sent transaction, including its computed control codes, is attached so the
            // caller gets request and answer in one document.
            vysledek.Trzba = trzba;
            return vysledek;
        }

        #region Private Static Methods

        /// <summary>
        /// Helper method for parsing webservice response.
        /// </summary>
        /// <param name="soapResponse">Actual response</param>
        /// <returns>ObjectModel based on service response</returns>
        private static EETVysledek Parse(SoapMessage soapResponse)
        {
            try
            {
                EETVysledek vysledek = new EETVysledek();
                XmlDocument document = soapResponse.Document;

                XmlNamespaceManager manager = new XmlNamespaceManager(document.NameTable);
                manager.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");

                // If the envelope has no SOAP Body, this is null and the dereference on the next
                // line lands in the catch below.
                XmlElement body = (XmlElement)(document.SelectSingleNode("//soapenv:Body", manager));
                // Only the inner content of the Body is deserialized, so the Odpoved element must
                // be its direct child in the service schema namespace.
                EETResponse actualResponse = (EETResponse)XmlHelper.DeserializeString(body.InnerXml, typeof(EETResponse));

                // Confirmation is checked first, so a response carrying both confirmation and
                // error is reported as confirmed.
                if (actualResponse.PotvrzeniSpecified)
                {
                    vysledek.Odpoved = new EETOdpoved()
                    {
                        Hlavicka = actualResponse.Hlavicka,
                        Potvrzeni = actualResponse.Potvrzeni,
                        Varovani = new List<EET.OdpovedVarovaniType>(actualResponse.Varovani),
                    };
                }
                else if (actualResponse.ChybaSpecified)
                {
                    vysledek.Odpoved = new EETOdpoved()
                    {
                        Hlavicka = actualResponse.Hlavicka,
                        Chyba = actualResponse.Chyba,
                        Varovani = new List<EET.OdpovedVarovaniType>(actualResponse.Varovani),
                    };
                }
                // When neither confirmation nor error is present, Odpoved stays null and the
                // result carries only the transaction.
                return vysledek;
            }
            catch (Exception)
            {
                // The original exception is discarded; only the localized message reaches the
                // caller.
                throw new Exception(ResourceHelper.GetString("error_responseParse"));
            }
        }

        /// <summary>
        /// Helper method for parsing exceptions into a form of EET Testing Environment Response.
        /// </summary>
        /// <param name="ex">Exception encountered during sending transaction</param>
        /// <param name="phase">Phase of transaction processing during which exception occured</param>
        /// <param name="trzba">Transaction which lead to exception</param>
        /// <returns>EET Testing Environment Response in a form of ObjectModel (EETVysledek)</returns>
        internal static EETVysledek HandleException(System.Exception ex, EETClientPhase phase, EETTrzba trzba)
        {
            // The transaction may be null here when the failure happened before it was parsed, and
            // then no Trzba element is written.
            return new EETVysledek()
            {
                Vyjimka = new EETVyjimka()
                {
                    Text = String.Format(ResourceHelper.GetString("error_messageFormat"), ex.Message),
                    Phase = phase,
                },
                Trzba = trzba,
            };
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method returning Response in a form of XML.
        /// </summary>
        /// <returns>Service Response in a form of XML</returns>
        public XmlDocument GetXml()
        {
            XmlDocument doc = new XmlDocument();
            String xmlString = XmlHelper.SerializeObject(this, typeof(EETVysledek), String.Empty);
            doc.LoadXml(xmlString);
            return doc;
        }

        /// <summary>
        /// Embeds Verify Response exception at the end of Vysledek object, unless an exception is already present.
        /// </summary>
        /// <param name="exception">Exception encountered during Response Verification</param>
        public void IncludeVerifyResponseException(System.Exception exception)
        {
            // An exception recorded earlier takes precedence, so a verification failure never
            // overwrites it.
            if (!this.VyjimkaSpecified)
            {
                this.Vyjimka = new EETVyjimka()
                {
                    Text = exception.Message,
                    Phase = EETClientPhase.HANDLING,
                };
            }
        }

        #endregion

        #region XML Properties

        /// <summary>
        /// ObjectModel containing transaction response.
        /// </summary>
        [XmlElement]
        public EETOdpoved Odpoved { get; set; }

        /// <summary>
        /// Define if Odpoved element should be included into XML.
        /// </summary>
        public bool OdpovedSpecified
        {
            // The serializer reads each XxxSpecified property to decide whether to write the
            // element, so a null member is left out instead of written as empty.
            get { return this.Odpoved != null; }
        }

        /// <summary>
        /// ObjectModel containing transaction error.
        /// </summary>
        [XmlElement]
        public EETVyjimka Vyjimka { get; set; }

        /// <summary>
        /// Define if Vyjimka should be included or not in the resulting XML.
        /// </summary>
        public bool VyjimkaSpecified
        {
            get { return this.Vyjimka != null; }
        }

        /// <summary>
        /// ObjectModel containing the transaction request.
        /// </summary>
        [XmlElement(Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
        public EETTrzba Trzba { get; set; }

        /// <summary>
        /// Same rule for the transaction element as for Odpoved and Vyjimka.
        /// </summary>
        public bool TrzbaSpecified
        {
            get { return this.Trzba != null; }
        }


        #endregion
    }
}
