namespace ECRHost
{
    /// <summary>
    /// Comandi che il client invia a ECRHost al posto dei comandi per il registratore di cassa.
    /// SendToECR può essere seguito da US + IP + US + porta del registratore.
    /// </summary>
    public static class ECRHostCommands
    {
        public const string SendToECR = "SendToECR";
        public const string ClearQueue = "ClearQueue";
        public const string Kill = "Kill";
    }
}
