/*
 * Checks that InitializeKontrolniKody produces a PKP that verifies under the taxpayer
 * certificate's public key and a BKP that matches the one computed here from that PKP.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Xunit;

namespace JaltaTor.EETLibrary.Tests
{
    public class ControlCodeTests
    {
        [Fact]
        public void PkpSignsTheSaleAndBkpIsItsSha1()
        {
            X509Certificate2 certificate = TestData.Taxpayer;
            EETTrzba trzba = TestData.NewSale();
            trzba.Data.dat_trzby = new DateTime(2026, 12, 14, 10, 14, 30, DateTimeKind.Local);
            trzba.Data.celk_trzba = 34113.5M;

            // Both codes are computed from the certificate's private key and the sale's current
            // Data. The two lines above must therefore run first, or the codes would cover the
            // values NewSale set.
            trzba.InitializeKontrolniKody(certificate);

            byte[] pkp = Convert.FromBase64String(trzba.KontrolniKody.pkp.Text.Single());
            // The signed text is the six Data values joined with "|": dic_popl, id_provoz,
            // id_pokl, porad_cis, dat_trzby, celk_trzba. The first four are written out literally,
            // so the test depends on NewSale giving these values. The amount 34113.5M must appear
            // with two decimals, as "34113.50".
            string data = "CZ00000019|273|/5546/RO24|0/6460/ZQ42|"
                + trzba.Data.dat_trzby.ToString("yyyy-MM-ddTHH:mm:sszzz") + "|34113.50";
            var key = (RSA)certificate.PublicKey.Key;
            Assert.True(key.VerifyData(Encoding.UTF8.GetBytes(data), pkp, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));

            string hex = BitConverter.ToString(SHA1.Create().ComputeHash(pkp)).Replace("-", "");
            // The 40 hex digits of the SHA-1 are cut into five groups of eight and joined with
            // "-". For example, characters 0–7 form the first group and 32–39 the last.
            string bkp = string.Join("-", Enumerable.Range(0, 5).Select(i => hex.Substring(i * 8, 8)));
            Assert.Equal(bkp, trzba.KontrolniKody.bkp.Text.Single());
        }
    }
}
