using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using JaltaTor.EETLibrary.EET;
using JaltaTor.EETLibrary.Implementation;
using JaltaTor.EETLibrary.Implementation.Helpers;

namespace JaltaTor.EETLibrary
{
    /// <summary>
    /// Transkakce, která reprezentuje jednotlivý EET doklad a jeho data.
    /// </summary>
    [Serializable]
    [XmlRoot("Trzba", Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class EETTrzba
    {
        /// <summary>
        /// Create ObjectModel from XML string.
        /// </summary>
        /// <param name="trzbaXml">XML string holding the Trzba element.</param>
        /// <returns>Parsed ObjectModel.</returns>
        public static EETTrzba Parse(string trzbaXml)
        {
            // The root must be Trzba in the v3 schema namespace or deserialization fails.
            return (EETTrzba)XmlHelper.DeserializeString(trzbaXml, typeof(EETTrzba));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EETTrzba"/> class.
        /// </summary>
        public EETTrzba() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EETTrzba"/> class.
        /// </summary>
        /// <param name="hlavicka">The hlavicka.</param>
        /// <param name="data">The data.</param>
        public EETTrzba(TrzbaHlavickaType hlavicka, TrzbaDataType data)
        {
            this.Hlavicka = hlavicka;
            this.Data = data;
        }

        #region XML Properties

        /// <summary>
        /// Hlavička každé transakce, tak jak je specifikována.
        /// </summary>
        /// <value>The hlavicka.</value>
        [XmlElement]
        public TrzbaHlavickaType Hlavicka { get; set; }

        /// <summary>
        /// Data každé transakce, tak jak jsou specifikována.
        /// </summary>
        /// <value>The data.</value>
        [XmlElement]
        public TrzbaDataType Data { get; set; }

        /// <summary>
        /// Kontrolní kódy každé transakce. Jsou vygenerovány automaticky při posílání transakce.
        /// </summary>
        /// <value>The kontrolni kody.</value>
        [XmlElement]
        public TrzbaKontrolniKodyType KontrolniKody { get; set; }

        /// <summary>
        /// Metoda naplní kontrolní kódy v ObjectModelu transkace (Trzba). Nutné volat před odesláním na EET. Metoda obsahuje výjimky
        /// a následně je nutné ji zavolat ve vlastním bloku.
        /// </summary>
        /// <param name="certificate"></param>
        internal void InitializeKontrolniKody(X509Certificate2 certificate)
        {
            // Replaces any control codes already present in the input, so caller-supplied codes
            // are never sent.
            Tuple<BkpElementType, PkpElementType> kontrolniKody = this.Compute(certificate);

            this.KontrolniKody = new TrzbaKontrolniKodyType()
            {
                bkp = kontrolniKody.Item1,
                pkp = kontrolniKody.Item2,
            };
        }

        /// <summary>
        /// Výpočet PKP a BKP dle specifikace EET = kontrolní kódy.
        /// </summary>
        /// <param name="certificate">Certifikát.</param>
        /// <returns></returns>
        private Tuple<BkpElementType, PkpElementType> Compute(X509Certificate2 certificate)
        {
            //podepsání datového řetězce certifikátem => PKP
            string pkp = GetPkp(certificate);
            //zpracování PKP => BKP
            string bkp = GetBkp(pkp);

            // BKP is the SHA-1 of the PKP signature, written as hex in five groups.
            BkpElementType bkpElement = new BkpElementType()
            {
                digest = BkpDigestType.SHA1,
                encoding = BkpEncodingType.base16,
                Text = new string[] { bkp },
            };

            // PKP is an RSA signature over SHA-256, written as Base64.
            PkpElementType pkpElement = new PkpElementType()
            {
                cipher = PkpCipherType.RSA2048,
                digest = PkpDigestType.SHA256,
                encoding = PkpEncodingType.base64,
                Text = new string[] { pkp },
            };

            return new Tuple<BkpElementType, PkpElementType>(bkpElement, pkpElement);
        }

        /// <summary>
        /// Podepsání datového řetězce pro výpočet kontrolních kódů.
        /// </summary>
        /// <param name="certificate">Certifikát používaný pro podpis</param>
        /// <returns>PKP</returns>
        private string GetPkp(X509Certificate2 certificate)
        {
            try
            {
                // The key is copied into a fresh provider, so signing works only when the
                // certificate key is exportable, which is why it is loaded with the Exportable
                // flag.
                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider())
                {
                    //načítáme privátní klíč
                    RSAParameters exportParameters = ((RSACryptoServiceProvider)certificate.PrivateKey).ExportParameters(true);
                    // A certificate whose private key is not an RSACryptoServiceProvider fails the
                    // cast above and ends in the PKP error.
                    provider.ImportParameters(exportParameters);

                    //příprava na podepsání => datový řetězec
                    StringBuilder dataBuilder = new StringBuilder();
                    // The signed string is the fields joined by '|' in this exact order; any
                    // change in order or format changes the signature.
                    dataBuilder.Append(this.Data.dic_popl);
                    dataBuilder.Append('|');
                    dataBuilder.Append(this.Data.id_provoz);
                    dataBuilder.Append('|');
                    dataBuilder.Append(this.Data.id_pokl);
                    dataBuilder.Append('|');
                    dataBuilder.Append(this.Data.porad_cis);
                    dataBuilder.Append('|');
                    // Date as yyyy-MM-ddTHH:mm:ss plus offset, e.g. 2016-12-01T10:15:00+01:00.
                    dataBuilder.Append(EETTrzbaFormatter.GetDateAsText(this.Data.dat_trzby));
                    dataBuilder.Append('|');
                    // Amount always has two decimals with a dot, e.g. 1234.5 becomes 1234.50
                    // whatever the machine culture.
                    dataBuilder.Append(EETTrzbaFormatter.GetMoneyAsTextInEN_USFormat(this.Data.celk_trzba));
                    string dataContext = dataBuilder.ToString();

                    //samotný podpis datového řetězce
                    var byteData = Encoding.UTF8.GetBytes(dataContext);
                    // The signature length equals the key size, 256 bytes for a 2048-bit key,
                    // giving 344 Base64 characters.
                    var signature = provider.SignData(byteData, "SHA256");

                    //kontrola jestli jsou sedí podpis
                    if (!provider.VerifyData(byteData, "SHA256", signature))
                    {
                        // A signature that fails its own check is treated as a computation error.
                        throw new Exception();
                    }

                    return Convert.ToBase64String(signature);
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing or non-exportable key, is reported only as the
                // PKP error.
                throw new Exception(ResourceHelper.GetString("error_pkpComputation"));
            }
        }

        /// <summary>
        /// Poskládání PKP na BKP.
        /// </summary>
        /// <param name="pkp">PKP</param>
        /// <returns>BKP</returns>
        private string GetBkp(string pkp)
        {
            try
            {
                using (SHA1 hashProvider = SHA1.Create())
                {
                    StringBuilder bkpBuilder = new StringBuilder();
                    // SHA-1 yields 20 bytes, so the loop below runs five times, four bytes per
                    // group.
                    byte[] hash = hashProvider.ComputeHash(Convert.FromBase64String(pkp));

                    // The index steps inside the body; the loop relies on the hash length being a
                    // multiple of four.
                    for (int i = 0; i < hash.Length;)
                    {
                        bkpBuilder.Append('-');
                        bkpBuilder.Append(hash[i++].ToString("X2"));
                        bkpBuilder.Append(hash[i++].ToString("X2"));
                        bkpBuilder.Append(hash[i++].ToString("X2"));
                        bkpBuilder.Append(hash[i++].ToString("X2"));
                    }

                    // Drops the leading dash, giving 8 hex characters in 5 groups, 44 characters
                    // in all.
                    return bkpBuilder.ToString().Substring(1);
                }
            }
            catch (Exception)
            {
                throw new Exception(ResourceHelper.GetString("error_bkpComputation"));
            }
        }
        #endregion

        /// <summary>
        /// Metoda vracející XML podobu objektu.
        /// </summary>
        public XmlDocument GetXml()
        {
            XmlDocument doc = new XmlDocument();
            // The v3 namespace becomes the default namespace, so Trzba and its children carry no
            // prefix.
            String xmlString = XmlHelper.SerializeObject(this, typeof(EETTrzba), "http://fs.mfcr.cz/eet/schema/v3");
            doc.LoadXml(xmlString);
            return doc;
        }
    }
}
