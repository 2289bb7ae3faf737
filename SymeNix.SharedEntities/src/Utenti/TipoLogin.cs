/*
 * Login roles stored as short. Undefined is short.MinValue, staff roles run from -1 down to -7,
 * and service logins start at -100.
 */
namespace SymeNix.SharedEntities.Utenti
{
  public enum TipoLogin : short
  {
    //STAFF
    Undefined = (-32768),
    Amministratore = -1,
    MedicoDiReparto = -2,
    Operatore = -3,
    MedicoMG = -4,
    Paziente = -5,
    CentroServizi = -6,
    Amministrativo = -7,
    //SERVIZI:
    Servizio = -100,
    AltraDiabetologia = -101,
  }
}
