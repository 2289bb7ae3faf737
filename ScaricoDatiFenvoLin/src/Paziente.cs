/*
 * Plain data holder for one patient's registry row. The database layer's search and load methods
 * fill it field by field, and its properties store whatever they are given without checks.
 */
using System;
using System.Security.Cryptography;

namespace ScaricoDatiFenvoLin
{
    class Paziente
    {
        private int _idAna;
        private string _nome;
        private string _cognome;
        private string _sesso;
        private DateTime _dataNascita;
        private string _codiceCartella;
        private string _codiceMeter;

        /// <summary>
        /// Every field starts as an empty string, 0 or DateTime.MinValue, so a column read as NULL
        /// leaves a known default rather than null. Callers can spot an unset birth date by
        /// comparing it with DateTime.MinValue.
        /// </summary>
        public Paziente()
        {
            _codiceCartella = "";
            _codiceMeter = "";
            _cognome = "";
            _dataNascita = DateTime.MinValue;
            _idAna = 0;
            _nome = "";
            _sesso = "";
        }

        public int IdAna
        {
            get { return _idAna; }
            set { _idAna = value; }
        }

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        public string Cognome
        {
            get { return _cognome; }
            set { _cognome = value; }
        }

        public string Sesso
        {
            get { return _sesso; }
            set { _sesso = value; }
        }

        public DateTime DataNascita
        {
            get { return _dataNascita; }
            set { _dataNascita = value; }
        }

        public string CodiceCartella
        {
            get { return _codiceCartella; }
            set { _codiceCartella = value; }
        }

        public string CodiceMeter
        {
            get { return _codiceMeter; }
            set { _codiceMeter = value; }
        }

    }
}
