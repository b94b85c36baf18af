namespace JaltaTor.EETLibrary
{
    /// <summary>
    /// Client sending transactions onto EET service.
    /// </summary>
    public interface IEETClient
    {
        EETVysledek OdeslatTrzbu(EETTrzba trzba, byte[] rawCertificate, string keyPassword, EETEnvironment environment);

        string OdeslatTrzbu(string trzbaXml, string rawCertificate, string keyPassword, int environment);
    }
}
