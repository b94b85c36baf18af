using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using JaltaTor.EETLibrary.Implementation.Helpers;

namespace JaltaTor.EETLibrary
{
    /// <summary>
    /// ObjectModel class holding response from EET testing environment. Used for serialization
    /// and deserialization.
    /// </summary>
    [Serializable]
    [XmlRoot("Odpoved")]
    public class EETOdpoved
    {
        /// <summary>
        /// Create ObjectModel from XML string.
        /// </summary>
        /// <param name="xml">XML string holding the Odpoved element.</param>
        /// <returns>Parsed ObjectModel.</returns>
        public static EETOdpoved Parse(string xml)
        {
            // The string must hold an Odpoved root without a namespace, matching the XmlRoot
            // above.
            return (EETOdpoved)XmlHelper.DeserializeString(xml, typeof(EETOdpoved));
        }

        #region XML Properties

        /// <summary>
        /// ObjectModel defining the header of the response.
        /// </summary>
        [XmlElement]
        public EET.OdpovedHlavickaType Hlavicka { get; set; }

        /// <summary>
        /// Define if Hlavicka element should be included into XML.
        /// </summary>
        public bool HlavickaSpecified
        {
            get { return this.Hlavicka != null; }
        }

        /// <summary>
        /// ObjectModel containing the confirmation of receival.
        /// </summary>
        [XmlElement]
        public EET.OdpovedPotvrzeniType Potvrzeni { get; set; }

        /// <summary>
        /// Define if Potvrzeni element should be included into XML.
        /// </summary>
        public bool PotvrzeniSpecified
        {
            get { return this.Potvrzeni != null; }
        }

        /// <summary>
        /// ObjectModel containing the errors encountered during processing.
        /// </summary>
        public EET.OdpovedChybaType Chyba { get; set; }

        /// <summary>
        /// Define if Chyba element should be included into XML.
        /// </summary>
        public bool ChybaSpecified
        {
            get { return this.Chyba != null; }
        }

        /// <summary>
        /// ObjectModel containing the warnings sent with successful response.
        /// </summary>
        [XmlElement]
        public List<EET.OdpovedVarovaniType> Varovani { get; set; }

        /// <summary>
        /// Define if Varovani element should be included into XML.
        /// </summary>
        public bool VarovaniSpecified
        {
            get { return this.Varovani != null; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds warning to the response.
        /// </summary>
        /// <param name="warning">Warning.</param>
        public void AddExceptionMessageAsWarning(string warning)
        {
            // A response parsed without warnings has a null list, so it is created on first use.
            if (!this.VarovaniSpecified)
            {
                this.Varovani = new List<EET.OdpovedVarovaniType>();
            }
            // Each added message becomes a warning with code 15000 and a single text line.
            this.Varovani.Add(new EET.OdpovedVarovaniType
            {
                kod_varov = 15000,
                Text = new[] { warning },
            });
        }

        /// <summary>
        /// Method returning ObjectModel in a form of XML document.
        /// </summary>
        /// <returns>ObjectModel in a form of XML document.</returns>
        public XmlDocument GetXml()
        {
            XmlDocument doc = new XmlDocument();
            // An empty default namespace is passed, so the output carries no schema namespace on
            // the root.
            String xmlString = XmlHelper.SerializeObject(this, typeof(EETOdpoved), String.Empty);
            doc.LoadXml(xmlString);
            return doc;
        }
        #endregion
    }
}
