// Stand-in for the EET service (the playground pg.eet.cz and production prod.eet.cz), which is
// gone. It listens on 127.0.0.1:443 over TLS 1.2 and does the service's work on each request:
// checks the WS-Security signature, reads the Trzba, checks its PKP and BKP, and answers with a
// signed Odpoved (Potvrzeni with a new FIK, or Chyba). Usage: EETService.exe service.p12 password
using System;
using System.Deployment.Internal.CodeSigning;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;

namespace EETService
{
    internal static class Program
    {
        private const string PATH = "/eet/services/EETServiceSOAP/v3";
        private const string EET_NS = "http://fs.mfcr.cz/eet/schema/v3";
        private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string WSU_NS = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string WSSE_NS = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string RSASHA256 = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

        private static X509Certificate2 serviceCertificate;

        private static void Main(string[] args)
        {
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), RSASHA256);
            serviceCertificate = new X509Certificate2(args[0], args[1], X509KeyStorageFlags.Exportable);
            var listener = new TcpListener(IPAddress.Loopback, 443);
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var ssl = new SslStream(client.GetStream()))
                {
                    ssl.AuthenticateAsServer(serviceCertificate, false, SslProtocols.Tls12, false);
                    string[] head = ReadHead(ssl).Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string host = "", expect = "";
                    int length = 0;
                    foreach (string line in head)
                    {
                        int colon = line.IndexOf(':');
                        if (colon < 0) continue;
                        string name = line.Substring(0, colon).Trim().ToLowerInvariant(), value = line.Substring(colon + 1).Trim();
                        if (name == "host") host = value;
                        else if (name == "content-length") length = int.Parse(value, CultureInfo.InvariantCulture);
                        else if (name == "expect") expect = value;
                    }
                    string[] requestLine = head[0].Split(' ');
                    if (requestLine[0] != "POST" || requestLine.Length < 2 || requestLine[1] != PATH)
                    {
                        Write(ssl, "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        return;
                    }
                    if (expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                    {
                        Write(ssl, "HTTP/1.1 100 Continue\r\n\r\n");
                    }
                    byte[] body = new byte[length];
                    for (int read = 0; read < length;)
                    {
                        int n = ssl.Read(body, read, length - read);
                        if (n <= 0) throw new IOException("Request body ended early.");
                        read += n;
                    }
                    bool test = host.Split(':')[0].Equals("pg.eet.cz", StringComparison.OrdinalIgnoreCase);
                    byte[] answer = Encoding.UTF8.GetBytes(Sign(Answer(body, test)).OuterXml);
                    Write(ssl, "HTTP/1.1 200 OK\r\nContent-Type: text/xml;charset=UTF-8\r\nContent-Length: "
                        + answer.Length + "\r\nConnection: close\r\n\r\n");
                    ssl.Write(answer);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        private static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n", StringComparison.Ordinal))
            {
                int b = stream.ReadByte();
                if (b < 0) throw new IOException("Request ended in its headers.");
                head.Append((char)b);
            }
            return head.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>
        /// Processes one request body and builds the Odpoved element of the answer.
        /// </summary>
        private static XmlDocument Answer(byte[] body, bool test)
        {
            var answer = new XmlDocument();
            XmlElement odpoved = answer.CreateElement("Odpoved", EET_NS);
            answer.AppendChild(odpoved);
            XmlElement hlavicka = Add(odpoved, "Hlavicka");
            string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);

            var request = new XmlDocument { PreserveWhitespace = true };
            XmlElement trzba = null;
            X509Certificate2 certificate = null;
            int kod;
            try
            {
                request.Load(new MemoryStream(body));
                var ns = new XmlNamespaceManager(request.NameTable);
                ns.AddNamespace("soapenv", SOAP_NS);
                ns.AddNamespace("eet", EET_NS);
                trzba = request.SelectSingleNode("/soapenv:Envelope/soapenv:Body/eet:Trzba", ns) as XmlElement;
                if (trzba != null)
                {
                    hlavicka.SetAttribute("uuid_zpravy", Attribute(trzba, "Hlavicka", "uuid_zpravy") ?? "");
                    string bkp = Text(trzba, "bkp");
                    if (bkp != null) hlavicka.SetAttribute("bkp", bkp);
                }
                certificate = CheckSignature(request, ns);
                kod = certificate == null ? 4 : CheckTrzba(trzba, certificate);
            }
            catch (XmlException)
            {
                kod = 3;
            }

            if (kod < 0 && Attribute(trzba, "Hlavicka", "overeni") == "true")
            {
                kod = 0;
            }
            if (kod < 0)
            {
                hlavicka.SetAttribute("dat_prij", now);
                XmlElement potvrzeni = Add(odpoved, "Potvrzeni");
                string fik = Guid.NewGuid() + "-" + Guid.NewGuid().ToString("N").Substring(0, 2);
                potvrzeni.SetAttribute("fik", fik);
                if (test) potvrzeni.SetAttribute("test", "true");
            }
            else
            {
                hlavicka.SetAttribute("dat_odmit", now);
                XmlElement chyba = Add(odpoved, "Chyba");
                chyba.SetAttribute("kod", kod.ToString(CultureInfo.InvariantCulture));
                if (test) chyba.SetAttribute("test", "true");
                chyba.InnerText = Messages[kod];
            }
            if (kod <= 0 && Attribute(trzba, "Data", "dic_popl") != CertificateDic(certificate))
            {
                XmlElement varovani = Add(odpoved, "Varovani");
                varovani.SetAttribute("kod_varov", "1");
                varovani.InnerText = "DIC poplatnika v datove zprave se neshoduje s DIC v certifikatu";
            }
            return answer;
        }

        private static readonly string[] Messages =
        {
            "Datovou zpravu evidovane trzby v overovacim modu se podarilo zpracovat",
            "",
            "Kodovani XML neni platne",
            "XML zprava nevyhovela kontrole XML schematu",
            "Neplatny podpis SOAP zpravy",
            "Neplatny kontrolni bezpecnostni kod poplatnika (BKP)",
            "DIC poplatnika ma chybnou strukturu",
        };

        /// <summary>
        /// Checks the WS-Security signature over the Body; returns the signer's certificate, or null.
        /// </summary>
        private static X509Certificate2 CheckSignature(XmlDocument request, XmlNamespaceManager ns)
        {
            ns.AddNamespace("wsse", WSSE_NS);
            ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            var signature = request.SelectSingleNode("/soapenv:Envelope/soapenv:Header/wsse:Security/ds:Signature", ns) as XmlElement;
            var token = request.SelectSingleNode("/soapenv:Envelope/soapenv:Header/wsse:Security/wsse:BinarySecurityToken", ns);
            var body = (XmlElement)request.SelectSingleNode("/soapenv:Envelope/soapenv:Body", ns);
            if (signature == null || token == null || body == null)
            {
                return null;
            }
            try
            {
                var certificate = new X509Certificate2(Convert.FromBase64String(token.InnerText));
                var signed = new SignedXmlWithId(request);
                signed.LoadXml(signature);
                string bodyId = body.GetAttribute("Id", WSU_NS);
                bool bodyReferenced = false;
                foreach (Reference reference in signed.SignedInfo.References)
                {
                    bodyReferenced |= bodyId != "" && reference.Uri == "#" + bodyId;
                }
                bool valid = bodyReferenced
                    && signed.SignedInfo.SignatureMethod == RSASHA256
                    && signed.SignedInfo.CanonicalizationMethod == SignedXml.XmlDsigExcC14NTransformUrl
                    && signed.CheckSignature(certificate.PublicKey.Key);
                return valid ? certificate : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks the Trzba against the schema's required parts and its control codes; -1 when it passes.
        /// </summary>
        private static int CheckTrzba(XmlElement trzba, X509Certificate2 certificate)
        {
            // Only the presence of these attributes and of pkp and bkp is checked here, whereas
            // the EET service validates the whole message against its XML schema before answering
            // with code 3.
            string[] required =
            {
                "Hlavicka/uuid_zpravy", "Hlavicka/dat_odesl", "Hlavicka/prvni_zaslani",
                "Data/dic_popl", "Data/id_provoz", "Data/id_pokl", "Data/porad_cis", "Data/dat_trzby", "Data/celk_trzba", "Data/rezim",
            };
            if (trzba == null || Text(trzba, "pkp") == null || Text(trzba, "bkp") == null)
            {
                return 3;
            }
            foreach (string path in required)
            {
                string[] parts = path.Split('/');
                if (Attribute(trzba, parts[0], parts[1]) == null) return 3;
            }

            string data = string.Join("|", new[] { "dic_popl", "id_provoz", "id_pokl", "porad_cis", "dat_trzby", "celk_trzba" }
                .Select(name => Attribute(trzba, "Data", name)));
            byte[] pkp;
            try
            {
                pkp = Convert.FromBase64String(Text(trzba, "pkp"));
            }
            catch (FormatException)
            {
                return 6;
            }
            var key = (RSA)certificate.PublicKey.Key;
            if (!key.VerifyData(Encoding.UTF8.GetBytes(data), pkp, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
            {
                return 6;
            }
            string bkp;
            using (SHA1 sha1 = SHA1.Create())
            {
                string hex = BitConverter.ToString(sha1.ComputeHash(pkp)).Replace("-", "");
                bkp = string.Join("-", Enumerable.Range(0, 5).Select(i => hex.Substring(i * 8, 8)));
            }
            return string.Equals(bkp, Text(trzba, "bkp"), StringComparison.OrdinalIgnoreCase) ? -1 : 5;
        }

        private static string CertificateDic(X509Certificate2 certificate)
        {
            return certificate?.GetNameInfo(X509NameType.SimpleName, false);
        }

        private static string Attribute(XmlElement trzba, string element, string name)
        {
            var node = trzba?[element, EET_NS];
            return node != null && node.HasAttribute(name) ? node.GetAttribute(name) : null;
        }

        private static string Text(XmlElement trzba, string element)
        {
            var node = trzba["KontrolniKody", EET_NS]?[element, EET_NS];
            return node == null || node.InnerText.Trim() == "" ? null : node.InnerText.Trim();
        }

        private static XmlElement Add(XmlElement parent, string name)
        {
            var element = parent.OwnerDocument.CreateElement(name, EET_NS);
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// Wraps the Odpoved in a SOAP envelope signed with the service certificate.
        /// </summary>
        private static XmlDocument Sign(XmlDocument odpoved)
        {
            string tokenId = "X509-" + Guid.NewGuid(), bodyId = "id-" + Guid.NewGuid();
            var doc = new XmlDocument { PreserveWhitespace = true };
            XmlElement envelope = doc.CreateElement("soapenv", "Envelope", SOAP_NS);
            doc.AppendChild(envelope);
            XmlElement header = doc.CreateElement("soapenv", "Header", SOAP_NS);
            envelope.AppendChild(header);
            XmlElement body = doc.CreateElement("soapenv", "Body", SOAP_NS);
            body.SetAttribute("Id", WSU_NS, bodyId);
            body.AppendChild(doc.ImportNode(odpoved.DocumentElement, true));
            envelope.AppendChild(body);

            XmlElement security = doc.CreateElement("wsse", "Security", WSSE_NS);
            header.AppendChild(security);
            XmlElement token = doc.CreateElement("wsse", "BinarySecurityToken", WSSE_NS);
            token.SetAttribute("EncodingType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary");
            token.SetAttribute("ValueType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3");
            token.SetAttribute("Id", WSU_NS, tokenId);
            token.InnerText = Convert.ToBase64String(serviceCertificate.RawData);
            security.AppendChild(token);
            // Reloaded so that every namespace declaration is an attribute that canonicalization sees.
            doc.LoadXml(doc.OuterXml);
            security = (XmlElement)doc.GetElementsByTagName("Security", WSSE_NS)[0];

            var signed = new SignedXmlWithId(doc) { SigningKey = serviceCertificate.PrivateKey };
            signed.SignedInfo.SignatureMethod = RSASHA256;
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            var reference = new Reference("#" + bodyId) { DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256" };
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(reference);
            XmlElement tokenReference = doc.CreateElement("wsse", "SecurityTokenReference", WSSE_NS);
            XmlElement tokenUri = doc.CreateElement("wsse", "Reference", WSSE_NS);
            tokenUri.SetAttribute("URI", "#" + tokenId);
            tokenReference.AppendChild(tokenUri);
            signed.KeyInfo = new KeyInfo();
            signed.KeyInfo.AddClause(new KeyInfoNode(tokenReference));
            signed.ComputeSignature();
            security.AppendChild(doc.ImportNode(signed.GetXml(), true));
            return doc;
        }

        /// <summary>
        /// Resolves references to elements by their wsu:Id.
        /// </summary>
        private class SignedXmlWithId : SignedXml
        {
            public SignedXmlWithId(XmlDocument document) : base(document) { }

            public override XmlElement GetIdElement(XmlDocument document, string id)
            {
                XmlElement element = base.GetIdElement(document, id);
                if (element != null) return element;
                foreach (XmlElement candidate in document.GetElementsByTagName("*"))
                {
                    if (candidate.GetAttribute("Id", WSU_NS) == id) return candidate;
                }
                return null;
            }
        }
    }
}
