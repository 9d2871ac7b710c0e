namespace ECRHost
{
    /// <summary>
    /// Tipo di registratore di cassa servito da ECRHost (chiave ECRType del file INI).
    /// I valori sono quelli di Garverio.ECR.ECRType.
    /// </summary>
    public enum ECRType
    {
        ECRNotSpecified = (int)Garverio.ECR.ECRType.Unknown,
        ECRMicrelec = (int)Garverio.ECR.ECRType.Micrelec,
        ECRCustomDLL = (int)Garverio.ECR.ECRType.CustomDLL,
        ECR3IDLL = (int)Garverio.ECR.ECRType.Ecr3IDLL,
        ECRISwingDLL = (int)Garverio.ECR.ECRType.EcrISwingDLL,
        ECREpsonFiscalPrint = (int)Garverio.ECR.ECRType.EpsonWS
    }
}
