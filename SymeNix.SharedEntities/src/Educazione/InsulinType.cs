/*
 * Models an insulin type with an id, a description and a colour code string, and derives a WPF
 * Color and Brush from that string on every read. Only the three backing fields hold state; Color
 * and Brush keep no cached value.
 */
using SymeNix.Core.BaseClasses;
using System.Windows.Media;

namespace SymeNix.SharedEntities.Educazione
{
    public class InsulinType : BaseModel
    {
        private int m_Id_Insulin;
        private string m_Description;
        private string m_ColorCode;
        /// <summary>
        /// indica un determinato tipo di insulina
        /// </summary>
        public int Id_Insulin
        {
            get { return m_Id_Insulin; }
            set
            {
                m_Id_Insulin = value;
                OnPropertyChanged("Id_Insulin");
            }
        }
        /// <summary>
        /// nome del tipo di insulina
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
                OnPropertyChanged("Description");
            }
        }
        /// <summary>
        /// colore caratterizzante il tipo di insulina
        /// </summary>
        public string ColorCode
        {
            get { return m_ColorCode; }
            set
            {
                m_ColorCode = value;
                OnPropertyChanged("ColorCode");
                // Color is derived from the code, so bindings to it are told to re-read as well.
                OnPropertyChanged("Color");
            }
        }

        public Color Color
        {
            // ColorConverter parses the stored string on each get, and an unparseable code throws
            // instead of giving a default.
            get { return (Color)System.Windows.Media.ColorConverter.ConvertFromString(m_ColorCode); }
        }

        public Brush Brush
        {
            get
            {
                // A new converter and a new Brush instance are made on each read.
                BrushConverter bc = new BrushConverter();
                return (Brush)bc.ConvertFromString(m_ColorCode);
            }
        }
    }
}
