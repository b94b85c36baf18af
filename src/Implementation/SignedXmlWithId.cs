/*
 * Extends XML signature reference lookup so that ids held in a wsu:Id attribute also resolve;
 * SoapMessage uses it both to sign and to verify.
 */
using System.Security.Cryptography.Xml;
using System.Xml;

namespace JaltaTor.EETLibrary.Implementation
{
    internal class SignedXmlWithId : SignedXml
    {
        public SignedXmlWithId(XmlDocument xml)
            : base(xml)
        {
        }

        public SignedXmlWithId(XmlElement xmlElement)
            : base(xmlElement)
        {
        }

        public override XmlElement GetIdElement(XmlDocument doc, string id)
        {
            var idElem = base.GetIdElement(doc, id);

            // The fallback runs only when the base lookup finds nothing and the id is non-empty,
            // and it scans every element in the document.
            if (idElem == null && !string.IsNullOrEmpty(id))
            {
                foreach (XmlElement element in doc.GetElementsByTagName("*"))
                {
                    if (element.GetAttribute("Id", SoapMessage.WSU_NS) == id)
                    {
                        if (idElem != null)
                        {
                            // An id carried by two elements is ambiguous, so null is returned and
                            // the reference does not resolve.
                            return null;
                        }
                        idElem = element;
                    }
                }
            }

            return idElem;
        }
    }
}
