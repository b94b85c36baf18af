using System;
using System.IO;
using System.Text;
using JaltaTor.EETLibrary.Com;

namespace JaltaTor.EETLibrary.Example
{
    /// <summary>
    /// Sends a sale as a COM caller does: Example trzba.xml certificate.p12 password environment
    /// (0 testing, 1 production), and prints the Vysledek XML.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("Usage: Example trzba.xml certificate.p12 password environment");
                return 2;
            }

            string trzbaXml = File.ReadAllText(args[0]);
            string rawCertificate = Encoding.Default.GetString(File.ReadAllBytes(args[1]));
            var client = new EETClientCom();
            string vysledek = client.OdeslatTrzbu(trzbaXml, rawCertificate, args[2], int.Parse(args[3]));

            byte[] output = Encoding.UTF8.GetBytes(vysledek + Environment.NewLine);
            using (Stream stdout = Console.OpenStandardOutput())
            {
                stdout.Write(output, 0, output.Length);
            }
            return 0;
        }
    }
}
