/*
 * Describes one MicroInfusione time slot, from OraDa to OraA, with Valore as an hourly rate. UI
 * derives the units delivered over the slot. The OraDa, OraA and Valore setters also announce UI,
 * because UI is computed on each read from those three values.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;
using System;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class MicroInfusione : BaseModel
    {
        int m_IdPrescr;
        private int m_IdAna;
        private short m_OraDa;
        private short? m_OraA;
        private double? m_Valore;
        private int? m_IdCentro;
        private int m_IdModifica;

        public MicroInfusione()
        {
            // IdCentro is set to null through its setter, and the same null seeds sumUnita, which
            // is then cast and passed to Valore. Both properties thus start null, and each raises
            // its notification.
            int? sumUnita = IdCentro = null;
            Valore = (double?)sumUnita;
        }
 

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

        public short OraDa
        {
            get { return m_OraDa; }
            set { m_OraDa = value; OnPropertyChanged("OraDa"); OnPropertyChanged("UI"); }
        }

        public short? OraA
        {
            get { return m_OraA; }
            set { m_OraA = value; OnPropertyChanged("OraA"); OnPropertyChanged("UI"); }
        }

        public double? Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); OnPropertyChanged("UI"); }
        }

        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged("IdCentro"); }
        }

        public int IdModifica
        {
            get { return m_IdModifica; }
            set { m_IdModifica = value; OnPropertyChanged("IdModifica"); }
        }

        [JsonIgnore]
        public double? UI
        {
            get
            {
                // Without Valore there is nothing to multiply, so UI is null.
                if (Valore != null)
                {
                    short tsDa = 0, tsA = 0;
                    // Equal start and end times count as a full day, so 0.8 per hour gives 19.2.
                    // When OraA is null this test is false, and the null check below returns null.
                    if (OraDa == OraA)
                        return Math.Round((double)(Valore * 24), 3);
                       

                    // A slot crossing midnight is extended by 1440 minutes, e.g. 1320 to 120
                    // becomes 1320 to 1560; the stored OraA stays as it is.
                    short? oraA = OraA;
                    if (OraDa > oraA)
                    {
                        oraA = (short)(oraA + 1440);
                    }

                    tsDa = OraDa;

                    // Without an end time no span can be measured.
                    if (oraA != null)
                    {
                        tsA = (short)oraA;
                    }
                    else
                    {
                        return null;
                    }
                    // Span in minutes; dividing by 60 turns rate per hour into units, e.g. 0.8 over
                    // 240 minutes gives 3.2.
                    var minutes = (tsA - tsDa);
                    var result = Valore * minutes;

                    // The result is rounded to three decimals. For example, 0.7 over 100 minutes
                    // gives 1.1666…, which is returned as 1.167.
                    return Math.Round((double)(result / 60), 3);

                }

                return null;
            }
        }
    }
}
