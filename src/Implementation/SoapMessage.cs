/*
 * Holds one SOAP envelope as an XmlDocument, built either by parsing a received string or from a
 * data document and a certificate. Building runs CreateEnvelope, IncludeBody and SignMessage in
 * that order. The data is copied into Body, Body gets a wsu:Id, and the certificate plus an
 * RSA-SHA256 signature over Body go into a wsse:Security header. Verify reverses this: it rebuilds
 * the certificate from the token, checks the signature and confirms that Body is a signed
 * reference.
 */
using System;
using System.Deployment.Internal.CodeSigning;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace JaltaTor.EETLibrary.Implementation
{
	#region Class

	/// <summary>
	/// Wrapper nad dokumentem SOAP zprávy.
	/// </summary>
	internal class SoapMessage
	{
		#region Constants

		public const string BODY_NS = "http://fs.mfcr.cz/eet/schema/v3";

		public const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";

		public const string WSU_NS =
			"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

		public const string WSSE_NS =
			"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

		public const string X509_NS =
			"http://docs.oasis-open.org/wss/2004/01/" +
			"oasis-200401-wss-x509-token-profile-1.0#X509v3";

		public const string B64_NS =
			"http://docs.oasis-open.org/wss/2004/01/" +
			"oasis-200401-wss-soap-message-security-1.0#Base64Binary";

		public const string RSASHA256_METHOD = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

		public const string SHA256_METHOD = "http://www.w3.org/2001/04/xmlenc#sha256";

		#endregion Constants

		#region Static Constructors

		/// <summary>
		/// Registers the RSA-SHA256 description under its URI so SignedXml can compute and check
		/// signatures naming it; this runs before any instance is used.
		/// </summary>
		static SoapMessage()
		{
			CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription),
				RSASHA256_METHOD);
		}

		#endregion Static Constructors

		#region Attributes

		private XmlDocument doc;

		#endregion Attributes

		#region Properties

		/// <summary>
		/// Vrací použitý dokument.
		/// </summary>
		public XmlDocument Document
		{
			get
			{
				return doc;
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Inicializuje novou instanci <see cref="SoapMessage"/>
		/// z XML které obsahuje přímo celý SOAP dokument.
		/// </summary>
		/// <param name="soapXml"></param>
		public SoapMessage(string soapXml)
		{
			InitializeFromXml(soapXml);
		}

		private void InitializeFromXml(string soapXml)
		{
			try
			{
				doc = new XmlDocument();
				// Whitespace must be kept, or digests would be computed over different text than
				// the sender signed.
				doc.PreserveWhitespace = true;
				doc.LoadXml(soapXml);
			}
			catch (Exception)
			{
				// Any parse failure becomes a localized message without the original detail.
				throw new Exception(ResourceHelper.GetString("error_loadMessageFromXml", false));
			}
		}

		/// <summary>
		/// Inicializuje novou instanci <see cref="SoapMessage"/>
		/// tak, že vytvoří SOAP dokument
		/// z dokumentu datové zprávy a certifikátu.
		/// </summary>
		/// <param name="body">XML dokument datové zprávy.</param>
		/// <param name="certificate">Certifikát.</param>
		public SoapMessage(XmlDocument body, X509Certificate2 certificate)
		{
			InitializeFromBody(body, certificate);
		}

		private void InitializeFromBody(XmlDocument body, X509Certificate2 certificate)
		{
			doc = new XmlDocument();
			doc.PreserveWhitespace = true;

			CreateMessageStructure(body);
			SignMessage(certificate);
		}

		private void CreateMessageStructure(XmlDocument body)
		{
			try
			{
				CreateEnvelope();
				IncludeBody(body);
			}
			catch (Exception)
			{
				throw new Exception(ResourceHelper.GetString("error_createStructure", false));
			}
		}

		private void CreateEnvelope()
		{
			var envelope = doc.CreateElement("soapenv", "Envelope", SOAP_NS);

			var header = doc.CreateElement("soapenv", "Header", SOAP_NS);
			header.SetAttribute("xmlns:wsu", WSU_NS);
			envelope.AppendChild(header);

			var body = doc.CreateElement("soapenv", "Body", SOAP_NS);
			body.SetAttribute("xmlns:wsu", WSU_NS);
			envelope.AppendChild(body);

			doc.AppendChild(envelope);
		}

		private void IncludeBody(XmlDocument body)
		{
			var nsManager = new XmlNamespaceManager(doc.NameTable);
			nsManager.AddNamespace("soapenv", SOAP_NS);

			var soapBody = (XmlElement)doc.SelectSingleNode("//soapenv:Body", nsManager);

			// Nastavení správného namespace atributu v těle
			XmlElement trzbaElement = (XmlElement)body.SelectSingleNode(
					"//*[local-name()='Trzba']");
			// Sets the default namespace on the first element named Trzba, matched by local name
			// in any namespace; if none exists this throws, and CreateMessageStructure reports its
			// own error.
			trzbaElement.SetAttribute("xmlns", SoapMessage.BODY_NS);

			// ImportNode makes a deep copy owned by this document; the caller's document is left
			// unchanged.
			XmlNode imported = doc.ImportNode(body.DocumentElement, true);
			soapBody.AppendChild(imported);
		}

		private void SignMessage(X509Certificate2 certificate)
		{
			try
			{
				// ID
				string containerId = $"X509v3-{Guid.NewGuid()}";
				// Fresh GUIDs keep both Ids unique per message: containerId is named by the
				// SecurityTokenReference and bodyId by the signature Reference.
				string bodyId = $"Body-{Guid.NewGuid()}";

				var nsManager = new XmlNamespaceManager(doc.NameTable);
				nsManager.AddNamespace("soapenv", SOAP_NS);

				var body = (XmlElement)doc.SelectSingleNode("//soapenv:Body", nsManager);
				// The Id lives in the wsu namespace, which is why SignedXmlWithId is needed to
				// resolve the reference.
				body.SetAttribute("Id", SoapMessage.WSU_NS, bodyId);

				var header = (XmlElement)doc.SelectSingleNode("//soapenv:Header",
					nsManager);

				// Binary certificate to document
				var security = doc.CreateElement("wsse", "Security",
					WSSE_NS);

				var binarySecurity = doc.CreateElement("wsse", "BinarySecurityToken", WSSE_NS);
				binarySecurity.SetAttribute("EncodingType", B64_NS);
				binarySecurity.SetAttribute("ValueType", X509_NS);
				binarySecurity.SetAttribute("Id", WSU_NS, containerId);
				// Only the raw certificate bytes are embedded, Base64 encoded; Verify rebuilds the
				// certificate from this text.
				binarySecurity.InnerText = Convert.ToBase64String(certificate.GetRawCertData());
				security.AppendChild(binarySecurity);

				header.AppendChild(security);

				// Signature envelope
				var xmlSig = new SignedXmlWithId(doc);
				xmlSig.SignedInfo.SignatureMethod = RSASHA256_METHOD;
				xmlSig.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";

				// Key provider
				var provider = new RSACryptoServiceProvider();
				var cspContainer = provider.CspKeyContainerInfo;
				// The certificate's private key must be an RSACryptoServiceProvider, or this cast
				// throws and the signing error is reported.
				var privateKey = (RSACryptoServiceProvider)certificate.PrivateKey;
				// Combines the provider type and name of a temporary default provider with the key
				// container name of the certificate's key; the temporary provider is disposed once
				// these values are read.
				var csp = new CspParameters(cspContainer.ProviderType,
					cspContainer.ProviderName,
					privateKey.CspKeyContainerInfo.KeyContainerName);
				provider.Dispose();

				// Signer: the container may hold no key, so the certificate's own private key
				// is imported into it (the certificate is loaded Exportable).
				using (var signer = new RSACryptoServiceProvider(csp))
				{
					signer.ImportParameters(privateKey.ExportParameters(true));
					xmlSig.SigningKey = signer;

					// Security token reference
					var keyInfo = new KeyInfo();
					keyInfo.AddClause(new SecurityTokenReference(containerId));
					xmlSig.KeyInfo = keyInfo;

					// References
					var reference = new Reference();
					reference.Uri = $"#{bodyId}";
					reference.DigestMethod = SHA256_METHOD;
					reference.AddTransform(new XmlDsigExcC14NTransform());
					xmlSig.AddReference(reference);

					// Sign
					xmlSig.ComputeSignature();
					// The Signature element goes into wsse:Security outside the signed Body, so
					// adding it leaves the Body digest unchanged.
					XmlElement signedXml = xmlSig.GetXml();

					// Build
					security.AppendChild(signedXml);
				}
			}
			catch (Exception)
			{
				throw new Exception(ResourceHelper.GetString("error_sign", false));
			}
		}

		/// <summary>
		/// Ověří podpis zprávy.
		/// </summary>
		/// <param name="verifyCertificate"></param>
		/// <exception cref="Exception">Podpis nebo certifikát chybí, nebo nejsou platné.</exception>
		public void Verify(bool verifyCertificate = true)
		{
			// Get XML signature node
			XmlNode signatureNode = doc.SelectSingleNode("//*[local-name()='Signature']");
			// The first element named Signature in any namespace is used; a message without one is
			// rejected before any certificate work.
			if (signatureNode == null)
			{
				throw new Exception(ResourceHelper.GetString("error_verifyNoSign", false));
			}

			// Get binary certificate node
			XmlNode bst = doc.SelectSingleNode("//*[local-name()='BinarySecurityToken']");
			if (bst == null || string.IsNullOrWhiteSpace(bst.InnerText))
			{
				throw new Exception(ResourceHelper.GetString("error_verifyNoCert", false));
			}

			// Get certificate
			var certData = Convert.FromBase64String(bst.InnerText);
			var certificate = new X509Certificate2(certData);
			// When verifyCertificate is false, chain validation is skipped and the embedded
			// certificate is used as it is.
			if (verifyCertificate && !certificate.Verify())
			{
				throw new Exception(ResourceHelper.GetString("error_verifyCertInvalid", false));
			}

			// Signature verification
			var signed = new SignedXmlWithId(doc);
			signed.LoadXml((XmlElement)signatureNode);
			// Checks SignedInfo and each reference digest against the embedded public key,
			// resolving references through SignedXmlWithId.
			if (!signed.CheckSignature(certificate.PublicKey.Key))
			{
				throw new Exception(ResourceHelper.GetString("error_verifyInvalid", false));
			}

			// Body must be covered by the signature
			if (!IsBodyReferenced(signed))
			{
				throw new Exception(ResourceHelper.GetString("error_verifyInvalid", false));
			}
		}

		/// <summary>
		/// A signature can be valid yet cover another element, so this returns true only when a
		/// same-document reference resolves to the Body directly under the root Envelope.
		/// </summary>
		private bool IsBodyReferenced(SignedXmlWithId signed)
		{
			var nsManager = new XmlNamespaceManager(doc.NameTable);
			nsManager.AddNamespace("soapenv", SOAP_NS);
			var body = doc.SelectSingleNode("/soapenv:Envelope/soapenv:Body", nsManager) as XmlElement;
			if (body == null)
			{
				return false;
			}

			foreach (Reference reference in signed.SignedInfo.References)
			{
				// Length > 1 rules out a bare '#'. For '#Body-abc' the id 'Body-abc' is looked up,
				// and the result must be the very Body node, not merely an equal one.
				if (reference.Uri != null && reference.Uri.Length > 1 && reference.Uri[0] == '#'
					&& signed.GetIdElement(doc, reference.Uri.Substring(1)) == body)
				{
					return true;
				}
			}

			return false;
		}

		#endregion Constructors
	}

	#endregion Class
}
