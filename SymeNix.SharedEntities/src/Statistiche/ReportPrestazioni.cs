/*
 * Holds one report row: IdAna with Nome, Cognome and CodUSL, a Data, IdPrest, IdCosto and
 * Conteggio, Codice and Descrizione, Login, Numero, TipoDiabete in both int and string form,
 * CampiStampa, and three check flags. Most properties simply store the value and notify.
 * Nominativo and DescrizioneEstesa instead build their text from other properties each time they
 * are read.
 */
using SymeNix.Core.BaseClasses;
using System;

namespace SymeNix.SharedEntities.Statistiche
{
    public class ReportPrestazioni : BaseModel
    {
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set {
                m_IdAna = value;
                OnPropertyChanged(nameof(IdAna));
            }
        }


        private string m_Nome;
        public string Nome
        {
            get { return m_Nome; }
            set {
                m_Nome = value;
                OnPropertyChanged(nameof(Nome));
            }
        }

        private string m_Cognome;
        public string Cognome
        {
            get { return m_Cognome; }
            set {
                m_Cognome = value;
                OnPropertyChanged(nameof(Cognome));
            }
        }


        /// <summary>
        /// The getter always returns Nome and Cognome joined by one space, so "X" and "Y" give "X
        /// Y". Concatenation turns a null part into an empty string, so a null Nome gives " Y". The
        /// setter stores into m_Nominativo and notifies, but the getter never reads that field.
        /// </summary>
        private string m_Nominativo;
        public string Nominativo
        {
            get { return Nome + " " + Cognome; }
            set {
                m_Nominativo = value;
                OnPropertyChanged(nameof(Nominativo));
            }
        }


        private string m_CodUSL;
        public string CodUSL
        {
            get { return m_CodUSL; }
            set {
                m_CodUSL = value;
                OnPropertyChanged(nameof(CodUSL));
            }
        }

        /// <summary>
        /// Nullable, so a row may have no date at all.
        /// </summary>
        private DateTime? m_Data;
        public DateTime? Data
        {
            get { return m_Data; }
            set {
                m_Data = value;
                OnPropertyChanged(nameof(Data));
            }
        }


        private int m_IdPrest;
        public int IdPrest
        {
            get { return m_IdPrest; }
            set
            {
                m_IdPrest = value;
                OnPropertyChanged(nameof(IdPrest));
            }
        }


        /// <summary>
        /// IdCosto and Conteggio are nullable, while IdPrest is a plain int that defaults to 0.
        /// </summary>
        private int? m_IdCosto;
        public int? IdCosto
        {
            get { return m_IdCosto; }
            set {
                m_IdCosto = value;
                OnPropertyChanged(nameof(IdCosto));
            }
        }

        
        private int? m_Conteggio;
        public int? Conteggio
        {
            get { return m_Conteggio; }
            set
            {
                m_Conteggio = value;
                OnPropertyChanged(nameof(Conteggio));
            }
        }


        private string m_Codice;
        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value;
                OnPropertyChanged(nameof(Codice));
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged(nameof(Descrizione));
            }
        }

        /// <summary>
        /// The getter returns Descrizione followed by Codice in square brackets, so "X" and "C1"
        /// give "X [C1]". Null parts become empty, which gives " []" when both are null. The getter
        /// does not use the value stored by the setter.
        /// </summary>
        private string m_DescrizioneEstesa;
        public string DescrizioneEstesa
        {
            get { return Descrizione + " [" + Codice + "]"; }
            set
            {
                m_DescrizioneEstesa = value;
                OnPropertyChanged(nameof(DescrizioneEstesa));
            }
        }


        
        private string m_Login;
        public string Login
        {
            get { return m_Login; }
            set
            {
                m_Login = value;
                OnPropertyChanged(nameof(Login));
            }
        }

        private int m_Numero;
        public int Numero
        {
            get { return m_Numero; }
            set {
                m_Numero = value;
                OnPropertyChanged(nameof(Numero));
            }
        }

        private int m_TipoDiabete;
        public int TipoDiabete
        {
            get { return m_TipoDiabete; }
            set { m_TipoDiabete = value;
                OnPropertyChanged(nameof(TipoDiabete));
            }
        }

        /// <summary>
        /// Kept separately from TipoDiabete, and nothing here keeps the two in step, so callers
        /// must set both.
        /// </summary>
        private string m_TipoDiabeteStr;
        public string TipoDiabeteStr
        {
            get { return m_TipoDiabeteStr; }
            set { m_TipoDiabeteStr = value;
                OnPropertyChanged(nameof(TipoDiabeteStr));

            }
        }

        /// <summary>
        /// A single string; this class neither parses it nor checks what it contains.
        /// </summary>
        private string m_CampiStampa;
        public string CampiStampa
        {
            get { return m_CampiStampa; }
            set { m_CampiStampa = value;
                OnPropertyChanged(nameof(CampiStampa));
            }
        }


        /// <summary>
        /// IsPrescrizioneChecked, IsPazienteChecked and IsPrestazioneChecked are independent flags;
        /// setting one never changes the others.
        /// </summary>
        private bool m_IsPrescrizioneChecked;
        public bool IsPrescrizioneChecked
        {
            get { return m_IsPrescrizioneChecked; }
            set
            {
                 m_IsPrescrizioneChecked = value;
                OnPropertyChanged(nameof(IsPrescrizioneChecked));
            }
        }


        private bool m_IsPazienteChecked;
        public bool IsPazienteChecked
        {
            get { return m_IsPazienteChecked; }
            set
            {
                 m_IsPazienteChecked = value;
                OnPropertyChanged(nameof(IsPazienteChecked));
            }
        }


        private bool m_IsPrestazioneChecked;
        public bool IsPrestazioneChecked
        {
            get { return m_IsPrestazioneChecked; }
            set
            {
                 m_IsPrestazioneChecked = value;
                OnPropertyChanged(nameof(IsPrestazioneChecked));
            }
        }

    }
}
