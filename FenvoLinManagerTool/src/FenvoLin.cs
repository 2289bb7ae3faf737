using System;
using System.Collections.Generic;
using Symenix.DownloadDataGtw;

namespace FenvoLinManagerTool
{
    /// <summary>
    /// The FenvoLin gateway as the manager tool drives it, over the driver library. The driver
    /// itself is myDwnDataGtw, and LastError is the driver's, so both carry the same text.
    /// </summary>
    class FenvoLin
    {
        public enum HARDWARE_TYPE_ID { STD_TYPE = 1, PRO_TYPE, OPI_TYPE, OPI_TYPE32 }

        public delegate void StatoScarico(int PercFine);
        public delegate void UpdateMessage(string message);

        /// <summary>Progress of a transfer, 0 to 100, raised on the calling thread.</summary>
        public event StatoScarico OnStatoScarico;
        public event UpdateMessage OnUpdateMessage;

        public readonly DownloadDataGtw myDwnDataGtw = new DownloadDataGtw();

        public string LastError
        {
            get { return myDwnDataGtw.LastError; }
        }

        public string NomeStrumento { get; private set; } = "";
        public string SerialNumberStrumento { get; private set; } = "";
        public string GlucoseUnitStrumento { get; private set; } = "";
        public DateTime GetDataOraStrumento { get; private set; }
        public List<DatiStrumento> GetdatiStrumento { get; private set; } = new List<DatiStrumento>();

        /// <summary>Looks for the gateway again at every call: 1 found, 0 not found.</summary>
        public int Cerca()
        {
            return myDwnDataGtw.GtwHidSearch();
        }

        public int GtwHidFWGetFwInfo(out string fwinfostr, out string[] meters, out byte hw_type)
        {
            return myDwnDataGtw.GtwHidFWGetFwInfo(out fwinfostr, out meters, out hw_type);
        }

        public int UpgradeGtwHidFW(byte[] image)
        {
            Stato(0, "Invio firmware a FenvoLin");
            int res = myDwnDataGtw.GtwHidUpgradeFW(image);
            Stato(res > 0 ? 100 : 0, null);
            return res;
        }

        public int GtwHidFWShellCommand(string cmd, out string[] result)
        {
            return myDwnDataGtw.GtwHidShellCommand(cmd, out result);
        }

        public int GtwHidWifiCommand(string cmd, out string[] result)
        {
            return myDwnDataGtw.GtwHidWifiCommand(cmd, out result);
        }

        public int GtwHidGetSSIDInfo(out string[] ssid)
        {
            return myDwnDataGtw.GtwHidGetSSIDList(out ssid);
        }

        /// <summary>Reads the attached meter with this meter id: 1 read, -1 when it is not attached.</summary>
        public int ScaricaStrumento(int meterId)
        {
            Stato(10, "Scarico strumento " + meterId);
            MeterData data;
            if (myDwnDataGtw.MeterRead(null, meterId, out data) <= 0)
            {
                Stato(0, null);
                return -1;
            }
            NomeStrumento = data.Nome;
            SerialNumberStrumento = data.Seriale;
            GlucoseUnitStrumento = data.Unita;
            GetDataOraStrumento = data.DataOra;
            GetdatiStrumento = data.Dati;
            Stato(100, null);
            return 1;
        }

        private void Stato(int percFine, string message)
        {
            if (OnStatoScarico != null)
                OnStatoScarico(percFine);
            if (message != null && OnUpdateMessage != null)
                OnUpdateMessage(message);
        }
    }
}
