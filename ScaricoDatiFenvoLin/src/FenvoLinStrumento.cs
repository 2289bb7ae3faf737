using System;
using System.Linq;
using Symenix.DownloadDataGtw;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// A meter read through the FenvoLin gateway. The device type is the brand plus the variant
    /// that the main form sends, such as "Roche" + "Continua".
    /// </summary>
    class FenvoLinStrumento : Strumento
    {
        public delegate void GetSDUltimoScarico(ref DateTime dataUltimoScarico, string serial);

        /// <summary>Asks the date of the last download of this meter.</summary>
        public event GetSDUltimoScarico OnSDGetUltimoScarico;

        /// <summary>Gateway firmware older than this major version cannot be used.</summary>
        private const int FW_MIN_MAJOR = 3;

        private static readonly string[] DeviceTypes =
        {
            "Sanofi", "SanofiMyStarPlus", "ForaCare", "Dana", "Roche", "RocheContinua", "RocheBLE", "Wellion", "WellionLunaDuo",
            "Biochemical Systems International", "Biochemical Systems InternationalVTRUST", "Biochemical Systems InternationalARIA",
            "Bayer", "BayerHid", "Lifescan", "Menarini", "Farsud", "i-SENS", "Ascensia Diabetes Care", "Abbott",
            "Pic Solution", "Pic SolutionBLE", "Pic SolutionSGM", "Pic SolutionUSBGLIC", "Pic SolutionBLEGOGLIC", "Pic SolutionBLEBEGLIC",
            "BeurerGL44", "BeurerGL50_EVO", "BeurerGL48_49_USB", "AgaMatrix", "MicroTechEquil", "TerumoMedWith", "TerumoMedFitSmile",
            "ARKRAYGLUCOCARD", "GIMAGlucometroGIMA", "ALPHA PHARMAIRIS", "BiosevenCOM"
        };

        private readonly DownloadDataGtw _gtw = new DownloadDataGtw();
        private string _deviceType = "";
        private TimeSpan _clockOffset;

        public override int Cerca(string marca)
        {
            int res = _gtw.GtwHidSearch();
            if (res <= 0)
                LastError = _gtw.LastError;
            return res;
        }

        /// <summary>Selects the meter type to download: 1 known, -1 not handled.</summary>
        public int SetDeviceType(string deviceType)
        {
            if (!DeviceTypes.Contains(deviceType, StringComparer.OrdinalIgnoreCase))
            {
                LastError = "Strumento non gestito da FenvoLin: " + deviceType;
                return -1;
            }
            _deviceType = deviceType;
            NomeStrumento = deviceType;
            return 1;
        }

        public void GtwHidPowerOff()
        {
            _gtw.GtwHidPowerOff();
        }

        /// <summary>
        /// Firmware version and meter list of the gateway: more than 0 ready, -99 firmware not
        /// compatible, otherwise not ready.
        /// </summary>
        public int GtwHidFWGetFwInfo(out string fwinfostr, out string[] meters, out byte hwType)
        {
            int res = _gtw.GtwHidFWGetFwInfo(out fwinfostr, out meters, out hwType);
            if (res <= 0)
            {
                LastError = _gtw.LastError;
                return res;
            }
            int major;
            if (!int.TryParse(fwinfostr.Split('.')[0], out major) || major < FW_MIN_MAJOR)
            {
                LastError = "Versione FenvoLin non compatibile: " + fwinfostr;
                return -99;
            }
            return res;
        }

        /// <summary>
        /// Transfers name, serial, clock and readings from the meter through the gateway: 1 done,
        /// -1 error. An empty meter that was downloaded before holds no new data.
        /// </summary>
        public int ScaricaStrumento()
        {
            RaiseStatoScarico(20);
            RaiseUpdateMessage("Scarico dati da " + NomeStrumento);
            MeterData data;
            if (_gtw.MeterRead(_deviceType, 0, out data) <= 0)
            {
                LastError = _gtw.LastError;
                return -1;
            }
            NomeStrumento = data.Nome;
            SN = data.Seriale ?? "";
            _clockOffset = data.DataOra - DateTime.Now;
            _dati = data.Dati.OrderByDescending(d => d.Data).Select(d => new DatiStrumento
            {
                Data = d.Data,
                Valore = d.Valore,
                IdDato = d.IdDato,
                Commento = d.Commento,
                Nota = d.Nota ?? "",
                Descrizione = d.Descrizione
            }).ToArray();
            if (_dati.Length == 0)
            {
                DateTime ultimoScarico = DateTime.MinValue;
                if (OnSDGetUltimoScarico != null)
                    OnSDGetUltimoScarico(ref ultimoScarico, SN);
                if (ultimoScarico != DateTime.MinValue)
                    LastError = "Lo strumento non contiene dati nuovi.";
            }
            RaiseStatoScarico(80);
            return 1;
        }

        public override int GetDataOra(ref DateTime dataOra)
        {
            dataOra = DateTime.Now + _clockOffset;
            return 1;
        }

        public override int SetDataOra(DateTime dataOra)
        {
            if (_gtw.MeterSetClock(_deviceType, dataOra) <= 0)
            {
                LastError = _gtw.LastError;
                return -1;
            }
            _clockOffset = dataOra - DateTime.Now;
            return 1;
        }

        public override int AzzeraStrumento(string porta)
        {
            if (_gtw.MeterClear(_deviceType) <= 0)
            {
                LastError = _gtw.LastError;
                return -1;
            }
            _dati = new DatiStrumento[0];
            return 1;
        }
    }
}
