namespace SymeNix.DownloadDataGtwM.Utilities
{
    /// <summary>
    /// Start parameters, passed to the launcher as base64-encoded JSON.
    /// </summary>
    public class Parameters
    {
        public int TipoApp { get; set; }

        public string Language { get; set; }
    }
}
