/*
 * Tests that the sale, result, reply and exception models write XML that parses back to the same
 * values. Each test either parses text or builds a model, calls GetXml and then reads the emitted
 * document directly or parses it again. The result test checks that a part which was never set is
 * left out. The reply test checks that added warnings come out as Varovani elements in the order
 * they were added. The exception test checks that the phase enum is written by its name.
 */
using System.Xml;
using Xunit;

namespace JaltaTor.EETLibrary.Tests
{
    public class ModelXmlTests
    {
        [Fact]
        public void TrzbaParseThenGetXmlKeepsTheSale()
        {
            // SaleXml reads example/trzba.xml from the directory that TestData finds by walking up
            // from the test output folder.
            EETTrzba trzba = EETTrzba.Parse(TestData.SaleXml);
            XmlElement root = trzba.GetXml().DocumentElement;

            Assert.Equal("Trzba", root.LocalName);
            Assert.Equal("http://fs.mfcr.cz/eet/schema/v3", root.NamespaceURI);
            // Parsing the emitted root rather than the source text proves that GetXml kept each
            // checked field; dat_trzby is compared with the first parse, not a literal, so its
            // written form does not matter.
            EETTrzba again = EETTrzba.Parse(root.OuterXml);
            Assert.Equal("b3a09b52-7c87-4014-a496-4c7a53cf9125", again.Hlavicka.uuid_zpravy);
            Assert.Equal("CZ00000019", again.Data.dic_popl);
            Assert.Equal(273, again.Data.id_provoz);
            Assert.Equal("0/6460/ZQ42", again.Data.porad_cis);
            Assert.Equal(34113.00M, again.Data.celk_trzba);
            Assert.Equal(trzba.Data.dat_trzby, again.Data.dat_trzby);
        }

        [Fact]
        public void VysledekGetXmlWritesOnlyWhatItHolds()
        {
            var vysledek = new EETVysledek
            {
                Vyjimka = new EETVyjimka { Text = "chyba", Phase = EETClientPhase.SENDING },
                Trzba = EETTrzba.Parse(TestData.SaleXml),
            };

            XmlElement root = vysledek.GetXml().DocumentElement;

            Assert.Equal("Vysledek", root.Name);
            // Odpoved was never set, so the indexer returns null, which shows that no empty
            // element is written for it.
            Assert.Null(root["Odpoved"]);
            Assert.Equal("SENDING", root["Vyjimka"]["Phase"].InnerText);
            // The sale keeps its schema namespace and is only found when that namespace is given,
            // while Vyjimka and Phase are found without one.
            Assert.NotNull(root["Trzba", "http://fs.mfcr.cz/eet/schema/v3"]);
        }

        [Fact]
        public void OdpovedParseAddWarningAndGetXml()
        {
            EETOdpoved odpoved = EETOdpoved.Parse(
                "<Odpoved><Hlavicka uuid_zpravy=\"u1\" bkp=\"B\" /><Potvrzeni fik=\"f1\" test=\"true\" /></Odpoved>");
            Assert.Equal("f1", odpoved.Potvrzeni.fik);
            Assert.True(odpoved.Potvrzeni.test);

            odpoved.AddExceptionMessageAsWarning("pozor");
            odpoved.AddExceptionMessageAsWarning("znovu");

            XmlElement root = odpoved.GetXml().DocumentElement;
            // An unprefixed XPath matches only Varovani children that have no namespace.
            XmlNodeList varovani = root.SelectNodes("Varovani");
            Assert.Equal(2, varovani.Count);
            // The first call's text comes first, and its warning carries code 15000.
            Assert.Equal("15000", ((XmlElement)varovani[0]).GetAttribute("kod_varov"));
            Assert.Equal("pozor", varovani[0].InnerText);
            Assert.Equal("u1", EETOdpoved.Parse(root.OuterXml).Hlavicka.uuid_zpravy);
        }

        [Fact]
        public void VyjimkaParseAndGetXmlUsePhaseName()
        {
            EETVyjimka vyjimka = EETVyjimka.Parse("<Vyjimka><Text>t</Text><Phase>HANDLING</Phase></Vyjimka>");
            Assert.Equal(EETClientPhase.HANDLING, vyjimka.Phase);

            // Changing Phase after parsing shows that GetXml writes the current value by name, not
            // the parsed text or a number.
            vyjimka.Phase = EETClientPhase.PREPARATION;
            Assert.Equal("PREPARATION", vyjimka.GetXml().DocumentElement["Phase"].InnerText);
        }
    }
}
