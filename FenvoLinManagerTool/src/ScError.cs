namespace FenvoLinManagerTool
{
    /// <summary>
    /// Result codes of the gateway's shell and Wi-Fi commands, as the decimal text it answers.
    /// </summary>
    enum ScError
    {
        NO_ERROR = 0,
        NOT_AUTHENTICATED_ERROR = 1
    }
}
