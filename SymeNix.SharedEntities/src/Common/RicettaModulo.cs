/*
 * Describes a form type. IdModulo, a TipoRicettaRossa value, drives two read-only properties:
 * Descrizione picks a localized label from Resources, and RigheMassime picks a row limit.
 * RigheMinime is fixed at 1, and MaxRigheDetModulo is a separate stored value that these getters
 * never consult. Setting IdModulo notifies only "IdModulo", not the two properties derived from
 * it.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Properties;

namespace SymeNix.SharedEntities.Common
{
    public class RicettaModulo : BaseModel
    {
        private TipoRicettaRossa m_IdModulo;
        public TipoRicettaRossa IdModulo
        {
            get { return m_IdModulo; }
            set
            {
                m_IdModulo = value;
                OnPropertyChanged("IdModulo");
            }
        }

        public string Descrizione
        {
            get
            {
                switch (IdModulo)
                {
                    case TipoRicettaRossa.TerapiaDiabetologica: return Resources.RICETTA_FARMACI_DIABETE;
                    case TipoRicettaRossa.AltriFarmaci: return Resources.RICETTA_FARMACI;
                    case TipoRicettaRossa.Presidi: return Resources.RICETTA_MATERIALI;
                    case TipoRicettaRossa.EsamiStrumentali: return Resources.RICETTA_PRESTAZIONI;
                    case TipoRicettaRossa.EsamiLaboratorio: return Resources.RICETTA_ESAMI;
                    // Any enum value without a case yields an empty label rather than throwing.
                    default: return "";
                }
            }
        }

        private int m_MaxRigheDetModulo;
        public int MaxRigheDetModulo
        {
            get { return m_MaxRigheDetModulo; }
            set
            {
                m_MaxRigheDetModulo = value;
                OnPropertyChanged("MaxRigheDetModulo");
            }
        }

        public int RigheMinime
        {
            get { return 1; }
        }

        public int RigheMassime
        {
            get
            {
                switch (IdModulo)
                {
                    case TipoRicettaRossa.TerapiaDiabetologica: return 2;
                    case TipoRicettaRossa.AltriFarmaci: return 2;
                    case TipoRicettaRossa.Presidi: return 2;
                    // For example, EsamiStrumentali allows up to 12 rows. Unlisted values fall to
                    // the default of 1, equal to RigheMinime.
                    case TipoRicettaRossa.EsamiStrumentali: return 12;
                    case TipoRicettaRossa.EsamiLaboratorio: return 12;
                    default: return 1;
                }
            }
        }
    }
}
