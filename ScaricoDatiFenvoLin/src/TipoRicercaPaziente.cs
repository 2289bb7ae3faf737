namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// Column that CercaPaziente searches by prefix.
    /// </summary>
    enum TipoRicercaPaziente
    {
        RicercaPerNome,
        RicercaPerCognome,
        RicercaPerCodiceCartella,
        RicercaPerCodiceStrumento
    }
}
