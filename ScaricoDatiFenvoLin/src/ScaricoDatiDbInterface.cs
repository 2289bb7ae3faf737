/*
 * Declares the database operations the download program needs: connection handling, patient search
 * and loading, the last download date of a meter, saving readings and meter codes, and the
 * exchange flags. Most members return an int and pass data back through out or ref arguments.
 */
using System;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// Database access of the download program; ScaricoDatiDbSql, ScaricoDatiDbMDB and
    /// ScaricoDatiDbORA implement it for SQL Server, Access and Oracle (chosen by TipoDB).
    /// </summary>
    interface ScaricoDatiDbInterface
    {
        string lastErr { get; }
        string ConnectionString { get; }
        int OpenConnection();
        int CloseConnection();
        int CaricaPaziente(int IdAna, out Paziente Paz);
        /// <summary>
        /// The date travels by ref, so an implementation can read the value the caller passes and
        /// overwrite it.
        /// </summary>
        int UltimoScarico(int IdAna, string StrumentoSN, string NomeStrumento, ref DateTime DataUltimoSCarico);
        int CercaPaziente(TipoRicercaPaziente TipoRicerca, string DaRicercare, int IdCentro, out Paziente[] Paz);
        int SalvaCodMeter(int IdAna, string CodiceMeter);
        int PazienteConTelemedicinaDID(int IdAna, ref bool Attivo);
        int SalvaGlicemie(int IdAna, string StrumentoSN, DatiStrumento[] DS, int idLogin);
        /// <summary>
        /// Unlike the other methods, this one and the next return bool and give their string
        /// through out.
        /// </summary>
        bool IsAttivoScambioDatiMscPazienti(int IdCentro, out string IndirizzoServer);
        bool IsPazeinteAttivoScambioMscPazienti(int IdAna, out string SerialeScambioDatiMsc);
        int UpdAnagDatiExtra(int IdAna, bool PazienteAttivoMscPazienti, string NuovoSerialeMeter);
        int UpdAnagDatiExtraStatoSincronizzazione(int IdAna, int StatoSincronizzazione);
        int CaricaDatiPaziente(int idAna, DateTime DataStart, DateTime DataFine, ref DatiStrumento[] DS);
        int CaricaAutocontrollo(ref string[] Autocontrollo);
    }
}
