using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace JaltaTor.EETLibrary.Tests
{
    /// <summary>
    /// The sample sale of the example and the test certificates that stubs/make-certs.sh makes.
    /// </summary>
    internal static class TestData
    {
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        public static byte[] TaxpayerP12 => File.ReadAllBytes(Path.Combine(Root, "stubs", "certs", "taxpayer.p12"));

        public static X509Certificate2 Taxpayer => new X509Certificate2(TaxpayerP12, "eet", X509KeyStorageFlags.Exportable);

        public static string SaleXml => File.ReadAllText(Path.Combine(Root, "example", "trzba.xml"));

        /// <summary>
        /// The sample sale with a new message id.
        /// </summary>
        public static EETTrzba NewSale()
        {
            EETTrzba trzba = EETTrzba.Parse(SaleXml);
            trzba.Hlavicka.uuid_zpravy = Guid.NewGuid().ToString();
            return trzba;
        }

        private static string FindRoot(string directory)
        {
            while (!Directory.Exists(Path.Combine(directory, "stubs")))
            {
                directory = Path.GetDirectoryName(directory.TrimEnd(Path.DirectorySeparatorChar));
            }
            return directory;
        }
    }
}
