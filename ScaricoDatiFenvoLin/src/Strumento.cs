using System;
using System.Linq;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// A meter reached by the download program. After a download the readings are in
    /// DatiStrumento, newest first.
    /// </summary>
    abstract class Strumento
    {
        public delegate void StatoScarico(int PercFine);
        public delegate void UpdateMessage(string message);

        /// <summary>Download progress, 0 to 100.</summary>
        public event StatoScarico OnStatoScarico;
        public event UpdateMessage OnUpdateMessage;

        protected DatiStrumento[] _dati = new DatiStrumento[0];

        public string LastError { get; set; } = "";

        public string NomeStrumento { get; protected set; } = "";

        /// <summary>Serial number reported by the meter; empty when it reports none.</summary>
        public string SN { get; protected set; } = "";

        /// <summary>Asks a running search or download to stop.</summary>
        public bool Stop { protected get; set; }

        public DatiStrumento[] DatiStrumento
        {
            get { return _dati; }
        }

        /// <summary>1 found, 0 not ready, less than 0 error.</summary>
        public abstract int Cerca(string marca);

        public abstract int AzzeraStrumento(string porta);

        public abstract int GetDataOra(ref DateTime dataOra);

        public abstract int SetDataOra(DateTime dataOra);

        public int GetSeriale(ref string seriale)
        {
            seriale = SN;
            return 0;
        }

        /// <summary>The readings of the last download: their number, 0 when there are none.</summary>
        public int ScaricaStrumento(ref DatiStrumento[] dati)
        {
            dati = _dati;
            return _dati.Length;
        }

        public DateTime PrimoDato()
        {
            return _dati.Length == 0 ? DateTime.MinValue : _dati.Min(d => d.Data);
        }

        public DateTime UltimoDato()
        {
            return _dati.Length == 0 ? DateTime.MinValue : _dati.Max(d => d.Data);
        }

        protected void RaiseStatoScarico(int percFine)
        {
            if (OnStatoScarico != null)
                OnStatoScarico(percFine);
        }

        protected void RaiseUpdateMessage(string message)
        {
            if (OnUpdateMessage != null)
                OnUpdateMessage(message);
        }
    }
}
