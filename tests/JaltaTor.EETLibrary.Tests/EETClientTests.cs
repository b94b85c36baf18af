/*
 * Sends sales through the provider's IEETClient, both as objects and as XML text, and through the
 * COM wrapper. It checks confirmations, the verification-mode answer, the taxpayer warning, and
 * failures reported in a Vysledek. Failures are located by phase, as read from the Vyjimka. The
 * last test feeds a non-SOAP answer straight to EETVysledek.HandleResponse.
 */
using System;
using System.Text;
using System.Xml;
using JaltaTor.EETLibrary.Com;
using JaltaTor.EETLibrary.Implementation;
using Xunit;

namespace JaltaTor.EETLibrary.Tests
{
    /// <summary>
    /// The send jobs run against the EET service stand-in (stubs/run-with-service.sh).
    /// </summary>
    public class EETClientTests
    {
        /// <summary>
        /// Each use reads EETClientProvider.Instance.Client again rather than caching it in the
        /// test class.
        /// </summary>
        private static IEETClient Client => EETClientProvider.Instance.Client;

        /// <summary>
        /// The string overloads take the PKCS#12 bytes as text decoded with Encoding.Default, the
        /// same way Program.cs builds it from a file.
        /// </summary>
        private static string RawCertificate => Encoding.Default.GetString(TestData.TaxpayerP12);

        [Fact]
        public void SalesAreConfirmedWithNewFiks()
        {
            EETTrzba first = TestData.NewSale(), second = TestData.NewSale();
            // Changing porad_cis makes the second sale differ from the first. This gives it its
            // own control codes and lets the test check that each sale gets its own FIK.
            second.Data.porad_cis = "0/6460/ZQ43";

            EETVysledek one = Client.OdeslatTrzbu(first, TestData.TaxpayerP12, "eet", EETEnvironment.TESTING);
            EETVysledek two = Client.OdeslatTrzbu(second, TestData.TaxpayerP12, "eet", EETEnvironment.TESTING);

            // Each answer must echo its own request's uuid_zpravy and BKP. It must carry test=true
            // because TESTING was chosen. Its FIK must be a lower-case GUID followed by "-" and
            // two hex digits.
            foreach (var (vysledek, trzba) in new[] { (one, first), (two, second) })
            {
                Assert.Null(vysledek.Vyjimka);
                Assert.Equal(trzba.Hlavicka.uuid_zpravy, vysledek.Odpoved.Hlavicka.uuid_zpravy);
                Assert.Equal(trzba.KontrolniKody.bkp.Text[0], vysledek.Odpoved.Hlavicka.bkp);
                Assert.True(vysledek.Odpoved.Potvrzeni.test);
                Assert.Matches("^[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}-[0-9a-f]{2}$", vysledek.Odpoved.Potvrzeni.fik);
            }
            Assert.NotEqual(one.Odpoved.Potvrzeni.fik, two.Odpoved.Potvrzeni.fik);
        }

        /// <summary>
        /// Environment 1 is production, so the Potvrzeni must have a FIK and no test attribute, and
        /// the Vysledek must hold no Vyjimka.
        /// </summary>
        private static void AssertProductionConfirmation(string vysledekXml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(vysledekXml);
            var potvrzeni = (XmlElement)doc.SelectSingleNode("/Vysledek/Odpoved/Potvrzeni");
            Assert.NotEmpty(potvrzeni.GetAttribute("fik"));
            Assert.False(potvrzeni.HasAttribute("test"));
            Assert.Null(doc.SelectSingleNode("/Vysledek/Vyjimka"));
        }

        [Fact]
        public void SaleAsXmlTextIsConfirmed()
        {
            AssertProductionConfirmation(Client.OdeslatTrzbu(TestData.SaleXml, RawCertificate, "eet", 1));
        }

        [Fact]
        public void ComClientConfirmsSale()
        {
            AssertProductionConfirmation(new EETClientCom().OdeslatTrzbu(TestData.SaleXml, RawCertificate, "eet", 1));
        }

        /// <summary>
        /// With overeni set, the message is only checked. A valid sale comes back as Chyba with kod
        /// 0 instead of a Potvrzeni, and without any Vyjimka.
        /// </summary>
        [Fact]
        public void VerificationModeAnswersCodeZero()
        {
            EETTrzba trzba = TestData.NewSale();
            trzba.Hlavicka.overeni = true;

            EETVysledek vysledek = Client.OdeslatTrzbu(trzba, TestData.TaxpayerP12, "eet", EETEnvironment.TESTING);

            Assert.Null(vysledek.Vyjimka);
            Assert.Null(vysledek.Odpoved.Potvrzeni);
            Assert.Equal(0, vysledek.Odpoved.Chyba.kod);
        }

        /// <summary>
        /// A dic_popl other than the one in the certificate still gets a Potvrzeni. It also gets
        /// exactly one Varovani, with kod_varov 1.
        /// </summary>
        [Fact]
        public void OtherTaxpayerThanTheCertificatesIsWarned()
        {
            EETTrzba trzba = TestData.NewSale();
            trzba.Data.dic_popl = "CZ1212121218";

            EETVysledek vysledek = Client.OdeslatTrzbu(trzba, TestData.TaxpayerP12, "eet", EETEnvironment.TESTING);

            Assert.NotNull(vysledek.Odpoved.Potvrzeni);
            Assert.Equal(1, Assert.Single(vysledek.Odpoved.Varovani).kod_varov);
        }

        /// <summary>
        /// A wrong key password fails while the certificate is read. Nothing is sent, so Odpoved is
        /// null and the phase is PREPARATION.
        /// </summary>
        [Fact]
        public void WrongPasswordFailsInPreparation()
        {
            EETVysledek vysledek = Client.OdeslatTrzbu(TestData.NewSale(), TestData.TaxpayerP12, "spatne", EETEnvironment.TESTING);

            Assert.Null(vysledek.Odpoved);
            Assert.Equal(EETClientPhase.PREPARATION, vysledek.Vyjimka.Phase);
            Assert.Equal("Došlo k následující chybě: Chyba při práci s certifikátem.", vysledek.Vyjimka.Text);
        }

        /// <summary>
        /// Well-formed XML whose root is Odpoved rather than Trzba is rejected before sending.
        /// </summary>
        [Fact]
        public void XmlThatIsNoTrzbaFailsInPreparation()
        {
            string xml = Client.OdeslatTrzbu("<Odpoved xmlns=\"http://fs.mfcr.cz/eet/schema/v3\" />", RawCertificate, "eet", 0);

            Assert.Equal("PREPARATION", Phase(xml));
        }

        /// <summary>
        /// Only 0 and 1 are mapped to environments. The value 7 passes preparation and fails in
        /// SENDING, with that text in the Vyjimka.
        /// </summary>
        [Fact]
        public void UnknownEnvironmentFailsInSending()
        {
            string xml = Client.OdeslatTrzbu(TestData.SaleXml, RawCertificate, "eet", 7);

            Assert.Equal("SENDING", Phase(xml));
            Assert.Contains("Unsupported eet environment", xml);
        }

        /// <summary>
        /// An HTML page in place of a SOAP envelope must make HandleResponse throw with the Czech
        /// message, not return a Vysledek.
        /// </summary>
        [Fact]
        public void AnswerThatIsNoSoapEnvelopeIsNotParsed()
        {
            var answer = new SoapMessage("<html><body>Service Unavailable</body></html>");

            Exception ex = Assert.ThrowsAny<Exception>(() => EETVysledek.HandleResponse(answer, TestData.NewSale()));

            Assert.Equal("Chyba při zpracování odpovědi.", ex.Message);
        }

        /// <summary>
        /// This throws NullReferenceException when the Vysledek has no Vyjimka/Phase element, so
        /// the assertion is only reached for failures.
        /// </summary>
        private static string Phase(string vysledekXml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(vysledekXml);
            return doc.SelectSingleNode("/Vysledek/Vyjimka/Phase").InnerText;
        }
    }
}
