namespace APC.FreeTrail
{
    /// <summary>
    /// The key server's answers to the free-trial key client (utn.pt3), sent as numbers; ERROR
    /// also stands for a failed request or an answer that is none of these.
    /// </summary>
    public enum FreeTrialKeyStatus
    {
        ERROR,
        SUCCESS,
        EMAIL_ALREADY_SEND,
        KEY_ALREADY_USED
    }
}
