/*
 * Plain data point with Serie and Nome labels, one or two nullable values and an optional Note.
 * Unlike the other classes, it does not derive from BaseModel and raises no change notifications.
 */
using System;

namespace SymeNix.SharedEntities.Statistiche
{
    public class ValoreSerie
    {
        public String Serie { get; set; }
        public String Nome { get; set; }
        public double? Valore { get; set; }
        public double? Valore2 { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// This overload leaves Valore2 null; the second overload sets both values.
        /// </summary>
        public ValoreSerie(string serie, string nome, double? valore, string note = null)
        {
            this.Serie = serie;
            this.Nome = nome;
            this.Valore = valore;
            this.Note = note;
        }

        public ValoreSerie(string serie, string nome, double? valore, double? valore2, string note = null)
        {
            this.Serie = serie;
            this.Nome = nome;
            this.Valore = valore;
            this.Valore2 = valore2;
            this.Note = note;

        }

        public ValoreSerie() 
        { 
            
        }
     }
}
