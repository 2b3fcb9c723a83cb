namespace pee
{
    /// <summary>
    /// The messages for the licence server's answers to a key. The register page turns a key
    /// action (pex.eKeyActionToTake) into its message by number, so each message has the number
    /// of the action it answers.
    /// </summary>
    public enum ACTIVATION_MESSAGES
    {
        STATUS_MSG_CONNECTING = (int)pex.eKeyActionToTake.KEY_RESERVED,
        STATUS_MSG_KEY_EXPIRED = (int)pex.eKeyActionToTake.KEY_BAD_EXPIRE_IT,
        STATUS_MSG_KEY_FALSE = (int)pex.eKeyActionToTake.KEY_FALSE_ACTIVATION
    }
}
