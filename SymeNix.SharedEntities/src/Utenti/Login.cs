using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Utenti
{
    /// <summary>
    /// Ok is 0, the default value.
    /// </summary>
    public enum RisultatiEditLoginUtente
    {
        Ok,
        Errore,
        PasswordErrata
    }

    /// <summary>
    /// Azione da eseguire al log-in
    /// </summary>
    public enum PostLoginAction
    {
        PasswordScaduta = 2,
        ForzaCambiaPassword = 3
    }
}
