using System.Runtime.InteropServices;

namespace JaltaTor.EETLibrary.Com
{
    /// <summary>
    /// Interface of EET client exposed to COM.
    /// </summary>
    [ComVisible(true)]
    public interface IEETComClient
    {
        string OdeslatTrzbu(string trzbaXml, string rawCertificate, string keyPassword, int environment);
    }
}
