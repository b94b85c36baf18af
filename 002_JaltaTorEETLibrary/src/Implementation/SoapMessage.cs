/*
 * Builds and checks signed SOAP envelopes. One constructor parses existing envelope text. The
 * other wraps a caller's XML document in a new Envelope/Header/Body, gives the Body a wsu:Id and
 * adds a wsse:Security header holding the base64 certificate. It then appends an RSA-SHA256 XML
 * signature over the Body to that header. Verify reads the token and signature back out of the
 * same document, so it works on envelopes made either way.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace JaltaTor.EETLibrary.Implementation
{
    internal class SoapMessage
    {
        public const string BODY_NS = "http://fs.mfcr.cz/eet/schema/v3";
        public const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string WSU_NS = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        public const string WSSE_NS = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string X509_NS = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";
        public const string B64_NS = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";
        public const string RSASHA256_METHOD = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        public const string SHA256_METHOD = "http://www.w3.org/2001/04/xmlenc#sha256";

        private XmlDocument doc;

        static SoapMessage()
        {
            // Registers the RSA-SHA256 signature description under its URI so that SignedXml can
            // resolve the SignatureMethod set in SignMessage; the static constructor runs before
            // any instance is made.
            CryptoConfig.AddAlgorithm(typeof(Security.Cryptography.RSAPKCS1SHA256SignatureDescription), RSASHA256_METHOD);
        }

        public XmlDocument Document
        {
            get { return doc; }
        }

        public SoapMessage(string soapXml)
        {
            InitializeFromXml(soapXml);
        }

        private void InitializeFromXml(string soapXml)
        {
            try
            {
                doc = new XmlDocument();
                // Whitespace is kept so that text nodes stay exactly as loaded, because the
                // signature digests depend on them.
                doc.PreserveWhitespace = true;
                doc.LoadXml(soapXml);
            }
            catch (Exception)
            {
                // Any parse failure is replaced by a localized message, and the original exception
                // is not attached.
                throw new Exception(ResourceHelper.GetString("error_loadMessageFromXml", false));
            }
        }

        public SoapMessage(XmlDocument body, X509Certificate2 certificate)
        {
            InitializeFromBody(body, certificate);
        }

        private void InitializeFromBody(XmlDocument body, X509Certificate2 certificate)
        {
            doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            // Order matters: SignMessage looks up the Header and Body elements that
            // CreateMessageStructure adds.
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
            var env = doc.CreateElement("soapenv", "Envelope", SOAP_NS);

            var header = doc.CreateElement("soapenv", "Header", SOAP_NS);
            // Declares the wsu prefix on Header and Body, where the wsu:Id attributes added during
            // signing will live.
            header.SetAttribute("xmlns:wsu", WSU_NS);
            env.AppendChild(header);

            var mainBody = doc.CreateElement("soapenv", "Body", SOAP_NS);
            mainBody.SetAttribute("xmlns:wsu", WSU_NS);
            env.AppendChild(mainBody);

            doc.AppendChild(env);
        }

        private void IncludeBody(XmlDocument body)
        {
            var nsManager = new XmlNamespaceManager(doc.NameTable);
            nsManager.AddNamespace("soapenv", SOAP_NS);
            var mainBody = (XmlElement)doc.SelectSingleNode("//soapenv:Body", nsManager);
            // Takes the first element named Trzba in any namespace; if there is none, the null
            // cast fails and is reported as error_createStructure.
            var bodyTemplate = (XmlElement)body.SelectSingleNode("//*[local-name()='Trzba']");
            // This sets the namespace on the caller's own document before it is copied, so the
            // caller's document is changed too.
            bodyTemplate.SetAttribute("xmlns", BODY_NS);
            // The whole document element is imported, not only the Trzba element found above.
            var newBody = doc.ImportNode(body.DocumentElement, true);
            mainBody.AppendChild(newBody);
        }

        private void SignMessage(X509Certificate2 certificate)
        {
            try
            {
                // Fresh GUIDs give each message unique ids, such as "Body-" followed by a GUID, so
                // the Reference and the KeyInfo clause each resolve to one element.
                var binaryTokenId = string.Format("X509v3-{0}", Guid.NewGuid());
                var bodyId = string.Format("Body-{0}", Guid.NewGuid());
                var nsManager = new XmlNamespaceManager(doc.NameTable);
                nsManager.AddNamespace("soapenv", SOAP_NS);
                var bodyNode = (XmlElement)doc.SelectSingleNode("//soapenv:Body", nsManager);

                bodyNode.SetAttribute("Id", WSU_NS, bodyId);
                var header = (XmlElement)doc.SelectSingleNode("//soapenv:Header", nsManager);

                var sec = doc.CreateElement("wsse", "Security", WSSE_NS);

                var binarySecurityToken = doc.CreateElement("wsse", "BinarySecurityToken", WSSE_NS);
                binarySecurityToken.SetAttribute("EncodingType", B64_NS);
                binarySecurityToken.SetAttribute("ValueType", X509_NS);
                binarySecurityToken.SetAttribute("Id", WSU_NS, binaryTokenId);
                binarySecurityToken.InnerText = Convert.ToBase64String(certificate.GetRawCertData());

                sec.AppendChild(binarySecurityToken);

                // The Security element goes into the Header before signing, and the signature is
                // added to it afterwards.
                header.AppendChild(sec);

                var signedXml = new SignedXmlWithId(doc);

                signedXml.SignedInfo.SignatureMethod = RSASHA256_METHOD;
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

                // The temporary provider is used only to read the default provider type and name.
                // The certificate's key container is then reopened under that type and name, and
                // the temporary provider is disposed before signing.
                var provider = new RSACryptoServiceProvider();
                var csr = provider.CspKeyContainerInfo;
                var cr = (RSACryptoServiceProvider)certificate.PrivateKey;
                var cspParams = new CspParameters(csr.ProviderType, csr.ProviderName, cr.CspKeyContainerInfo.KeyContainerName);
                provider.Dispose();
                using (var privateKey = new RSACryptoServiceProvider(cspParams))
                {
                    signedXml.SigningKey = privateKey;
                    var keyInfo = new KeyInfo();
                    // KeyInfo points to the BinarySecurityToken by its id instead of embedding the
                    // certificate again.
                    keyInfo.AddClause(new SecurityTokenReference(binaryTokenId));
                    signedXml.KeyInfo = keyInfo;

                    // The URI "#Body-…" is resolved by SignedXmlWithId, because the Body carries
                    // its id in the wsu namespace.
                    var reference = new Reference { Uri = string.Format("#{0}", bodyId) };
                    reference.DigestMethod = SHA256_METHOD;
                    
                    reference.AddTransform(new XmlDsigExcC14NTransform());

                    signedXml.AddReference(reference);

                    // Digests the Body after exclusive canonicalization, then signs SignedInfo
                    // with the certificate's private key.
                    signedXml.ComputeSignature();
                    var signedWork = signedXml.GetXml();

                    sec.AppendChild(signedWork);
                }
            }
            catch (Exception)
            {
                // Failures such as a missing private key or an unresolved reference all surface as
                // error_sign.
                throw new Exception(ResourceHelper.GetString("error_sign", false));
            }
        }

        public void Verify(bool verifyCertificate = true)
        {
            // Both lookups match by local name in any namespace and take the first match in
            // document order.
            var signedNode = doc.SelectSingleNode("//*[local-name()='Signature']");
            if (signedNode == null)
            {
                throw new Exception(ResourceHelper.GetString("error_verifyNoSign", false));
            }
            var certNode = doc.SelectSingleNode("//*[local-name()='BinarySecurityToken']");
            if (certNode == null || string.IsNullOrWhiteSpace(certNode.InnerText))
            {
                throw new Exception(ResourceHelper.GetString("error_verifyNoCert", false));
            }

            // The verifying key comes from this token, not from the signature's KeyInfo; malformed
            // base64 throws a FormatException here, which is not wrapped.
            var certBinary = Convert.FromBase64String(certNode.InnerText);
            var certificate = new X509Certificate2(certBinary);

            // Chain validation can be skipped by passing false; the signature itself is still
            // checked.
            if (verifyCertificate && !certificate.Verify())
            {
                throw new Exception(ResourceHelper.GetString("error_verifyCertInvalid", false));
            }

            SignedXmlWithId signedXml = new SignedXmlWithId(doc);
            signedXml.LoadXml((XmlElement)signedNode);
            // Verifies the SignedInfo signature and every reference digest against the token's
            // public key.
            if (!signedXml.CheckSignature(certificate.PublicKey.Key))
            {
                throw new Exception(ResourceHelper.GetString("error_verifyInvalid", false));
            }

            // A valid signature proves only that the elements it references are intact; one of
            // them must be the envelope's Body.
            var nsManager = new XmlNamespaceManager(doc.NameTable);
            nsManager.AddNamespace("soapenv", SOAP_NS);
            // Only a Body that is a direct child of the root Envelope counts.
            var bodyNode = doc.SelectSingleNode("/soapenv:Envelope/soapenv:Body", nsManager);
            var bodySigned = false;
            foreach (Reference reference in signedXml.SignedInfo.References)
            {
                // For example, the Uri "#Body-1a2b" has length > 1, and "Body-1a2b" is looked up
                // and compared by identity with bodyNode. A Uri of "" or "#" never matches.
                bodySigned |= bodyNode != null && reference.Uri != null && reference.Uri.Length > 1 && reference.Uri[0] == '#'
                    && signedXml.GetIdElement(doc, reference.Uri.Substring(1)) == bodyNode;
            }
            if (!bodySigned)
            {
                throw new Exception(ResourceHelper.GetString("error_verifyInvalid", false));
            }
        }
    }
}
