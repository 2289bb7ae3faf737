using System;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// One reading of a meter: date, value, kind of reading (IdDato), comment code and note.
    /// </summary>
    public class DatiStrumento
    {
        public DateTime Data { get; set; }
        public double Valore { get; set; }
        public int IdDato { get; set; }
        public int Commento { get; set; }
        public string Nota { get; set; } = "";
        public string Descrizione { get; set; }
    }
}
