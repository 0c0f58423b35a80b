namespace ModCom
{
    /// <summary>
    /// Modem generations; the fields of page six differ between them.
    /// </summary>
    public enum ModemType
    {
        G3,
        G4,
        G7
    }
}
