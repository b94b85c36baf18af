using System;
using System.Xml;
using System.Xml.Serialization;
using JaltaTor.EETLibrary.Implementation.Helpers;

namespace JaltaTor.EETLibrary
{
    /// <summary>
    /// ObjectModel class holding exception encountered while processing a transaction. Used for serialization
    /// and deserialization.
    /// </summary>
    [Serializable]
    [XmlRoot("Vyjimka")]
    public class EETVyjimka
    {
        /// <summary>
        /// Create ObjectModel from XML string.
        /// </summary>
        /// <param name="xml">XML string holding the EETVyjimka element.</param>
        /// <returns>Parsed ObjectModel.</returns>
        public static EETVyjimka Parse(string xml)
        {
            // Expects a Vyjimka root without namespace, as written by GetXml.
            return (EETVyjimka)XmlHelper.DeserializeString(xml, typeof(EETVyjimka));
        }

        #region XML Properties

        /// <summary>
        /// Exception text.
        /// </summary>
        [XmlElement]
        public string Text { get; set; }

        /// <summary>
        /// Exception phase type.
        /// </summary>
        [XmlElement]
        public EETClientPhase Phase { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method returning ObjectModel in a form of XML document.
        /// </summary>
        /// <returns>ObjectModel in a form of XML document.</returns>
        public XmlDocument GetXml()
        {
            // Phase is written as the enum member name by XmlSerializer.
            XmlDocument doc = new XmlDocument();
            String xmlString = XmlHelper.SerializeObject(this, typeof(EETVyjimka), String.Empty);
            doc.LoadXml(xmlString);
            return doc;
        }

        #endregion
    }
}
