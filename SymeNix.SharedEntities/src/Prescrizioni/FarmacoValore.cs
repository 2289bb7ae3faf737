/*
 * Holds one dose entry of a prescribed drug for a meal or time slot: the drug, the amount in
 * Valore, its unit, its ordering and its reason fields. Each property setter stores the value and
 * calls OnPropertyChanged with its own name. FarmacoPrescrizione listens for the Valore
 * notification to recompute its daily units. The type has no logic beyond that, so its state is
 * only what callers assign.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;


namespace SymeNix.SharedEntities.Prescrizioni
{
    public class FarmacoValore : BaseModel
    {
        int m_IdPrescr;
        private int m_IdAna;
        private short m_IdPasto;
        private string m_NomePasto;
        private int m_IdFarm;
        private double? m_Valore;
        private string m_Farmaco;
        private short m_Ordine;
        private string m_Posologia;
        private int? m_IdCentro;
        private string m_PosologiaFarmaco;
        private int? m_IdFM;
        private string m_Motivazione;
        private string m_MotivazioneCompleta;
        private int m_IdModifica;
        private string m_CodicePA;
        private short? m_TipoIns;
        private string m_UM;
        /// <summary>
        /// This field is public, like m_UsaOrario. Writing either field directly bypasses the
        /// notification that the Orario and UsaOrario setters raise.
        /// </summary>
        public short? m_Orario;
        public bool m_UsaOrario;

        #region "Specializzazione per usare almeno il salvataggio in JSON"
        public FarmacoValore()
        {
            // The chained assignment runs the three setters from right to left, so Posologia,
            // Motivazione and PosologiaFarmaco start as empty strings instead of null. Every other
            // string, such as Farmaco, NomePasto or UM, stays null until set.
            PosologiaFarmaco = Motivazione = Posologia = string.Empty;
        }

        #endregion

        public int IdPrescr
        {
            get { return m_IdPrescr; }
            set { m_IdPrescr = value; OnPropertyChanged("IdPrescr"); }
        }

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        public short IdPasto
        {
            get { return m_IdPasto; }
            set { m_IdPasto = value; OnPropertyChanged("IdPasto"); }
        }

        public string NomePasto
        {
            get { return m_NomePasto; }
            set { m_NomePasto = value; OnPropertyChanged("NomePasto"); }
        }

        /// <summary>
        /// FarmacoPrescrizione adds up Valore only for entries whose IdFarm equals its own IdFarm,
        /// so an entry with any other value is left out of that sum.
        /// </summary>
        public int IdFarm
        {
            get { return m_IdFarm; }
            set { m_IdFarm = value; OnPropertyChanged("IdFarm"); }
        }

        /// <summary>
        /// Null means no amount: it is skipped in the daily sum and does not by itself make that
        /// sum non-zero. Each assignment, even of an equal value, raises Valore, and so a
        /// UnitaGiornaliere notification on a listening prescription.
        /// </summary>
        public double? Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); }
        }

        public string Farmaco
        {
            get { return m_Farmaco; }
            set { m_Farmaco = value; OnPropertyChanged("Farmaco"); }
        }

        public short Ordine
        {
            get { return m_Ordine; }
            set { m_Ordine = value; OnPropertyChanged("Ordine"); }
        }

        public string Posologia
        {
            get { return m_Posologia; }
            set { m_Posologia = value; OnPropertyChanged("Posologia"); }
        }

        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged("IdCentro"); }
        }



        public string PosologiaFarmaco
        {
            get { return m_PosologiaFarmaco; }
            set { m_PosologiaFarmaco = value; OnPropertyChanged("PosologiaFarmaco"); }
        }


        public int? IdFM
        {
            get { return m_IdFM; }
            set { m_IdFM = value; OnPropertyChanged("IdFM"); }
        }

        public string Motivazione
        {
            get { return m_Motivazione; }
            set { m_Motivazione = value; OnPropertyChanged("Motivazione"); }
        }

        public string MotivazioneCompleta
        {
            get { return m_MotivazioneCompleta; }
            set { m_MotivazioneCompleta = value; OnPropertyChanged("MotivazioneCompleta"); }
        }


        public int IdModifica
        {
            get { return m_IdModifica; }
            set { m_IdModifica = value; OnPropertyChanged("IdModifica"); }
        }
        public string CodicePA
        {
            get { return m_CodicePA; }
            set { m_CodicePA = value; OnPropertyChanged("CodicePA"); }
        }

        public short? TipoIns
        {
            get { return m_TipoIns; }
            set { m_TipoIns = value; OnPropertyChanged("TipoIns"); }
        }



        public string UM
        {
            get { return m_UM; }
            set { m_UM = value; OnPropertyChanged("UM"); }
        }


        /// <summary>
        /// Orario is nullable, and UsaOrario is kept as a separate flag. This type does not combine
        /// them, unlike Pasto.Header.
        /// </summary>
        public short? Orario
        {
            get { return m_Orario; }
            set { m_Orario = value; OnPropertyChanged("Orario"); }
        }
        public bool UsaOrario
        {
            get { return m_UsaOrario; }
            set { m_UsaOrario = value; OnPropertyChanged("UsaOrario"); }
        }
    }

}
