/*
 * Extends ChartBase with a record id, a TipiGlicemia type and a LivelliGlicemia level. Each setter
 * stores the value first and then raises a change notification under the property's own name.
 */
using System;

namespace SymeNix.SharedEntities.DataManagement
{
    public class Glicemia : ChartBase
    {
        private int m_IdRec;

        public int IdRec
        {
            get { return this.m_IdRec; }
            set 
            { 
                this.m_IdRec = value;

                // Raised even when the value is unchanged, because nothing compares it first.
                this.OnPropertyChanged("IdRec");
            }
        }

        private TipiGlicemia m_TipoGlicemia;

        public TipiGlicemia TipoGlicemia
        {
            get { return this.m_TipoGlicemia; }
            set 
            { 
                this.m_TipoGlicemia = value;
              
                this.OnPropertyChanged("TipoGlicemia");
            }
        }

        private LivelliGlicemia m_LivelloGlicemia;

        public LivelliGlicemia LivelloGlicemia
        {
            get { return this.m_LivelloGlicemia; }
            set 
            { 
                this.m_LivelloGlicemia = value;

                this.OnPropertyChanged("LivelloGlicemia");
            }
        }

        public override string ToString()
        {
            // Shows the inherited Data and Valore, separated by one space, each in its default
            // ToString form.
            return String.Format("{0} {1}", this.Data, this.Valore);
        }
    }
}
