using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Text;

namespace JaltaTor.EETLibrary.Implementation.Helpers
{
    /// <summary>
    /// Helper providing access to certificate file and methods.
    /// </summary>
    internal static class CertificateHelper
    {
        /// <summary>
        /// Helper for loading certificate.
        /// </summary>
        /// <param name="certificatePath">Path to certificate</param>
        /// <param name="keyPassword">Password to private key in certificate</param>
        /// <returns>X509Certificate2 object for accessing private and public key and certificate</returns>
        public static X509Certificate2 LoadCertificate(string certificatePath, string keyPassword)
        {
            try
            {
                //načteme certifikát, spolu s privátním klíčem
                X509Certificate2 certificate = null;
                // The whole file is read at once; the int cast limits the size to 2 GB.
                using (BinaryReader reader = new BinaryReader(new FileStream(certificatePath, FileMode.Open, FileAccess.Read)))
                {
                    FileInfo finfo = new FileInfo(certificatePath);
                    byte[] rawcontent = reader.ReadBytes((int)finfo.Length);
                    // Exportable is required because PKP signing exports the private key into a
                    // new provider.
                    certificate = new X509Certificate2(rawcontent, keyPassword, X509KeyStorageFlags.Exportable);
                }
                //kontrola na načtení privátního klíče, jinak podepisovat nelze
                if (!certificate.HasPrivateKey)
                {
                    // Without a private key neither the PKP nor the message can be signed.
                    throw new Exception(ResourceHelper.GetString("error_certNoPrivateKey"));
                }

                return certificate;
            }
            catch (FileNotFoundException)
            {
                throw new Exception(ResourceHelper.GetString("error_certFileNotFound"));
            }
            catch (DirectoryNotFoundException)
            {
                throw new Exception(ResourceHelper.GetString("error_certFileNotFound"));
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                throw new Exception(ResourceHelper.GetString("error_certCrypto"));
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace of the caught exception.
                throw ex;
            }
        }

        /// <summary>
        /// Helper method for loading certificate.
        /// </summary>
        /// <param name="rawCertificate">Bytes of certificate file</param>
        /// <param name="keyPassword">Password to private key in certificate</param>
        /// <returns>X509Certificate2 object for accessing private and public key and certificate</returns>
        internal static X509Certificate2 CreateCertificate(byte[] rawCertificate, string keyPassword)
        {
            try
            {
                //načteme certifikát, spolu s privátním klíčem
                X509Certificate2 certificate = new X509Certificate2(rawCertificate, keyPassword, X509KeyStorageFlags.Exportable);
                //kontrola na načtení privátního klíče, jinak podepisovat nelze
                if (!certificate.HasPrivateKey)
                {
                    throw new Exception(ResourceHelper.GetString("error_certNoPrivateKey"));
                }

                return certificate;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                throw new Exception(ResourceHelper.GetString("error_certCrypto"));
            }
            catch (Exception ex)
            {
                // This includes the missing private key exception, passed on with its message.
                throw ex;
            }
        }
    }
}
