/*
 * Subclasses SignedXml so that signature references also resolve to elements carrying a wsu:Id
 * attribute, which SoapMessage relies on when it signs and when it verifies.
 */
using System.Security.Cryptography.Xml;
using System.Xml;

namespace JaltaTor.EETLibrary.Implementation
{
	#region Class

	/// <summary>
	/// Pomůcka pro hledání elementu v dokumentu podle atributu wsu:Id.
	/// </summary>
	internal class SignedXmlWithId : SignedXml
	{
		#region Contructors

		public SignedXmlWithId(XmlDocument xml) : base(xml)
		{
		}

		public SignedXmlWithId(XmlElement xmlElement) : base(xmlElement)
		{
		}

		#endregion Contructors

		#region Override methods

		public override XmlElement GetIdElement(XmlDocument doc, string id)
		{
			var elem = base.GetIdElement(doc, id);
			// When the base lookup finds nothing, an XPath search in the wsu namespace returns the
			// first element with that Id, or null.
			if (elem == null)
			{
				var nsManager = new XmlNamespaceManager(doc.NameTable);
				nsManager.AddNamespace("wsu", SoapMessage.WSU_NS);
				elem = doc.SelectSingleNode($"//*[@wsu:Id=\"{id}\"]", nsManager) as XmlElement;
			}
			return elem;
		}

		#endregion Override methods
	}

	#endregion Class
}
