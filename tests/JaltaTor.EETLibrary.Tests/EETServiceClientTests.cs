/*
 * Calls the generated WCF EETClient directly over HTTPS with a sale whose control codes are
 * already set. The request has no WS-Security signature, so the answer is expected to be a
 * rejection with kod 4.
 */
using System.ServiceModel;
using JaltaTor.EETLibrary.EET;
using Xunit;

namespace JaltaTor.EETLibrary.Tests
{
    public class EETServiceClientTests
    {
        [Fact]
        public void GeneratedClientGetsTheServicesAnswer()
        {
            EETTrzba trzba = TestData.NewSale();
            trzba.InitializeKontrolniKody(TestData.Taxpayer);
            // Transport security gives HTTPS only; BasicHttpBinding adds no message-level signing.
            var client = new EETClient(new BasicHttpBinding(BasicHttpSecurityMode.Transport),
                new EndpointAddress("https://pg.eet.cz:443/eet/services/EETServiceSOAP/v3"));

            // The Item and Varovani members of OdeslaniTrzbyResponse come back as out parameters,
            // and the header is the return value.
            OdpovedHlavickaType hlavicka = client.OdeslaniTrzby(trzba.Hlavicka, trzba.Data, trzba.KontrolniKody,
                out object item, out OdpovedVarovaniType[] varovani);

            Assert.Equal(trzba.Hlavicka.uuid_zpravy, hlavicka.uuid_zpravy);
            // dat_odmitSpecified is true only when the header carries a rejection time, as opposed
            // to a receipt time.
            Assert.True(hlavicka.dat_odmitSpecified);
            // The generated client sends no WS-Security signature.
            Assert.Equal(4, Assert.IsType<OdpovedChybaType>(item).kod);
        }
    }
}
