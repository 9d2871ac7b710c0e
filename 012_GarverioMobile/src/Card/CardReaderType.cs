namespace Garverio.Mobile.Card
{
    /// <summary>
    /// Tipologia di lettore di carte
    /// </summary>
    public enum CardReaderType
    {
        EZ100 = 1,
        ACS = 2,
        IN4U = 3,

        DS = EZ100,
        DSAndAutoDetection = ACS,
        TranspoderIn4U = IN4U,
        TransponderIn4u = IN4U
    }
}
