/*
 * Supplies a KeyInfo clause for XML signatures that points to a binary security token by its id
 * instead of embedding key data, producing a WS-Security SecurityTokenReference element with a
 * single Reference child.
 */
using System;
using System.Xml;
using System.Security.Cryptography.Xml;

namespace JaltaTor.EETLibrary.Implementation
{
    internal class SecurityTokenReference : KeyInfoClause
    {
        private string binarySecurityTokenId;

        public SecurityTokenReference(string binarySecurityTokenId)
        {
            this.binarySecurityTokenId = binarySecurityTokenId;
        }

        public override XmlElement GetXml()
        {
            var doc = new XmlDocument();
            var root = doc.CreateElement("wsse", "SecurityTokenReference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            doc.AppendChild(root);

            var reference = doc.CreateElement("wsse", "Reference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            // The URI is a same-document fragment: an id of abc becomes #abc, which must match the
            // id of the token element.
            reference.SetAttribute("URI", string.Format("#{0}", binarySecurityTokenId));
            reference.SetAttribute("ValueType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3");
            root.AppendChild(reference);

            return root;
        }

        public override void LoadXml(XmlElement element)
        {
            // Only writing is implemented for this clause; loading it from XML throws.
            throw new NotSupportedException();
        }
    }
}
