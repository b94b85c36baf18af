namespace JaltaTor.EETLibrary
{
    /// <summary>
    /// Phase of transaction processing.
    /// </summary>
    public enum EETClientPhase
    {
        PREPARATION,
        SENDING,
        HANDLING,
    }
}
