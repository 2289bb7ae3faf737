/*
 * Models a bindable record for a cardiac stimulator device with an integer ID, a make and a model.
 * Each setter stores its value and then announces the change under the property's own name.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Cardiologia
{
    public class CardioStimolatore : BaseModel
    {
        public CardioStimolatore() { }

        #region Members

        /// <summary>
        /// ID is 0 on a new instance, while Marca and Modello start as null, because the
        /// constructor sets nothing.
        /// </summary>
        private int m_ID;
        private string m_Marca;
        private string m_Modello;

        #endregion

        #region Proprietà

        public int ID
        {
            get { return this.m_ID; }
            set
            {
                this.m_ID = value;
                OnPropertyChanged("ID");
            }
        }

        public string Marca
        {
            get { return this.m_Marca; }
            set
            {
                this.m_Marca = value;
                OnPropertyChanged("Marca");
            }
        }

        public string Modello
        {
            get { return this.m_Modello; }
            set
            {
                this.m_Modello = value;
                OnPropertyChanged("Modello");
            }
        }

        #endregion
    }
}
