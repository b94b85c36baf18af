/*
 * Mirrors the body element of the EET service's SOAP response so that XmlSerializer can read it;
 * EETVysledek.Parse deserializes the inner XML of the SOAP Body into this class and then copies
 * its parts into an EETOdpoved.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using JaltaTor.EETLibrary.EET;

namespace JaltaTor.EETLibrary.Implementation
{
    /// <summary>
    /// ObjectModel class of the response body as sent by EET service. Used for deserialization.
    /// </summary>
    [Serializable]
    [XmlRoot("Odpoved", Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class EETResponse
    {
        [XmlElement]
        public OdpovedHlavickaType Hlavicka { get; set; }

        public bool HlavickaSpecified
        {
            get { return this.Hlavicka != null; }
        }

        [XmlElement]
        public OdpovedPotvrzeniType Potvrzeni { get; set; }

        /// <summary>
        /// EETVysledek.Parse checks this before ChybaSpecified, so a response carrying both
        /// Potvrzeni and Chyba is handled as a confirmation.
        /// </summary>
        public bool PotvrzeniSpecified
        {
            get { return this.Potvrzeni != null; }
        }

        [XmlElement]
        public OdpovedChybaType Chyba { get; set; }

        public bool ChybaSpecified
        {
            get { return this.Chyba != null; }
        }

        [XmlElement]
        public List<OdpovedVarovaniType> Varovani { get; set; }

        public bool VarovaniSpecified
        {
            get { return this.Varovani != null; }
        }
    }
}
