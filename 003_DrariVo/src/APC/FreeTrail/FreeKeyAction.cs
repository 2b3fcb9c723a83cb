namespace APC.FreeTrail
{
    /// <summary>What the free-trial key client (utn.pt3) asks the key server.</summary>
    public enum FreeKeyAction
    {
        RequestKey,
        VerifyKey,
        UpdateCleanStatus
    }
}
