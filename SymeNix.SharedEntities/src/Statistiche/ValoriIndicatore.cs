/*
 * Holds the figures for one indicator, keyed by IdIndicatore: Totali, TotaliPopolazione,
 * Percentuale, Bonta, TotaleVisite, DevStandard, and the mmol values. Setters store the value and
 * notify. MediaVisite, ValoreConDevStandard, Valore1, Valore2 and Valore3 are computed on every
 * read and never notify. Valore2 reads Valore1 and Valore3 reads MediaVisite, so these display
 * strings depend on one another's rules.
 */
using SymeNix.Core;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Statistiche
{
    public class ValoriIndicatore : BaseModel
    {
        private double? m_Totali;
        public double? Totali
        {
            get { return m_Totali; }
            set
            {
                m_Totali = value;
                OnPropertyChanged(nameof(Totali));
            }
        }

        private double? m_TotaliPopolazione;
        public double? TotaliPopolazione
        {
            get { return m_TotaliPopolazione; }
            set
            {
                m_TotaliPopolazione = value;
                OnPropertyChanged(nameof(TotaliPopolazione));
            }
        }

        private double? m_Percentuale;
        public double? Percentuale
        {
            get { return m_Percentuale; }
            set
            {
                m_Percentuale = value;
                OnPropertyChanged(nameof(Percentuale));
            }
        }

        private double? m_Bonta;
        public double? Bonta
        {
            get { return m_Bonta; }
            set
            {
                m_Bonta = value;
                OnPropertyChanged(nameof(Bonta));
            }
        }

        private double? m_TotaleVisite;
        public double? TotaleVisite
        {
            get { return m_TotaleVisite; }
            set
            {
                m_TotaleVisite = value;
                OnPropertyChanged(nameof(TotaleVisite));
            }
        }

        public double? MediaVisite
        {
            // Uses lifted nullable arithmetic: if either operand is null the result is null. A
            // null TotaleVisite fails the == 0 test and then divides to null. For example Totali
            // 30 and TotaleVisite 12 give 2.5, while TotaleVisite 0 gives null instead of
            // infinity.
            get { return (TotaleVisite == 0 ? null : Totali / TotaleVisite); }
        }

        private double? m_DevStandard;
        public double? DevStandard
        {
            get { return m_DevStandard; }
            set
            {
                m_DevStandard = value;
                OnPropertyChanged(nameof(DevStandard));
            }
        }

        public string ValoreConDevStandard
        {
            get
            {
                var valStandin2 = "";
                if ((Totali != null) && (DevStandard != null))
                {
                    // The "0.0" format uses the current culture's decimal separator, so Totali
                    // 7.26 and DevStandard 1.04 give "7.3 ± 1.0". When either value is null, the
                    // result stays empty.
                    valStandin2 = string.Format("{0} ± {1}", Totali.Value.ToString("0.0"), DevStandard.Value.ToString("0.0"));
                }
                return valStandin2;
            }
        }

        private int m_IdIndicatore;
        public int IdIndicatore
        {
            get { return m_IdIndicatore; }
            set
            {
                m_IdIndicatore = value;
                OnPropertyChanged(nameof(IdIndicatore));
            }
        }
        private double? m_DevStandard_mmol;
        public double? DevStandard_mmol
        {
            get { return m_DevStandard_mmol; }
            set
            {
                m_DevStandard_mmol = value;
                OnPropertyChanged(nameof(DevStandard_mmol));
            }
        }

        private double? m_Valore_mmol;
        public double? Valore_mmol
        {
            get { return m_Valore_mmol; }
            set
            {
                m_Valore_mmol = value;
                OnPropertyChanged(nameof(Valore_mmol));
            }
        }

        public string Valore1
        {
            get
            {
                string valStandin2 = string.Empty;
                // Checks run in order. IdIndicatore 2000 or 2100 with all four values set uses the
                // percent and mmol/mol form, so 6.54, 1.02, 48.04 and 11.16 give "6.5 ± 1.0% (48.0
                // ± 11.2 mmol/mol)". Both branches produce the same text.
                if ((Totali != null) && (DevStandard != null) && (Valore_mmol != null) && (DevStandard_mmol != null) && IdIndicatore == 2000)
                {
                    valStandin2 = string.Format("{0} ± {1}% ({2} ± {3} mmol/mol)",
                                                Totali.Value.ToString("0.0"),
                                                DevStandard.Value.ToString("0.0"),
                                                Valore_mmol.Value.ToString("0.0"),
                                                DevStandard_mmol.Value.ToString("0.0"));
                }
                else
                {
                    if ((Totali != null) && (DevStandard != null) && (Valore_mmol != null) && (DevStandard_mmol != null) && IdIndicatore == 2100)
                    {
                        valStandin2 = string.Format("{0} ± {1}% ({2} ± {3} mmol/mol)",
                                                    Totali.Value.ToString("0.0"),
                                                    DevStandard.Value.ToString("0.0"),
                                                    Valore_mmol.Value.ToString("0.0"),
                                                    DevStandard_mmol.Value.ToString("0.0"));
                    }
                    else
                    {
                        // Other indicators, and 2000 or 2100 with a missing mmol value, fall back
                        // in this order: "Totali ± DevStandard", then TotaleVisite, then Totali.
                        // The last two use the default ToString, and with everything null the
                        // result is empty.
                        if ((Totali != null) && (DevStandard != null))
                        {
                            valStandin2 = string.Format("{0} ± {1}", Totali.Value.ToString("0.0"), DevStandard.Value.ToString("0.0"));
                        }
                        else
                        {
                            if (TotaleVisite != null)
                            {
                                valStandin2 = TotaleVisite.ToString();
                            }
                            else if (Totali != null)
                            {
                                valStandin2 = Totali.ToString();
                            }
                        }
                    }
                }
                return valStandin2;
            }
        }

        public string Valore2
        {
            get
            {
                string valStandin2 = string.Empty;
                // Percentuale wins whenever it is set. Otherwise Totali is shown only when
                // DevStandard is null and Valore1 is not already Totali's text, so the same number
                // never appears in both. Totali 30 with TotaleVisite 12 gives Valore1 "12" and
                // Valore2 "30". With TotaleVisite null, Valore1 is "30" and Valore2 is empty.
                if (Percentuale != null)
                {
                    valStandin2 = Percentuale.ToString();
                }
                else if ((Totali != null) && ((Valore1 != Totali.Value.ToString()) && (DevStandard == null)))
                {
                    valStandin2 = Totali.ToString();
                }
                return valStandin2;
            }
        }

        public string Valore3
        {
            get
            {
                string valStandin2 = string.Empty;
                // Bonta takes precedence; otherwise MediaVisite is used, so Totali 30 and
                // TotaleVisite 12 give "2.5". When neither is available, the result is empty.
                if (Bonta != null)
                {
                    valStandin2 = Bonta.ToString();
                }
                else if (MediaVisite != null)
                {
                    valStandin2 = MediaVisite.ToString();
                }
                return valStandin2;
            }
        }
    }
}
