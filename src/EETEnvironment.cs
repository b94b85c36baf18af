namespace JaltaTor.EETLibrary
{
    /// <summary>
    /// Environment of EET service to which transaction is sent.
    /// </summary>
    public enum EETEnvironment
    {
        TESTING,
        PRODUCTION,
    }
}
