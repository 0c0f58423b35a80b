namespace ModCom
{
    /// <summary>
    /// Modem generations; page six and the pages after it differ between them.
    /// </summary>
    public enum ModemType
    {
        G3,
        G4,
        G7
    }
}
