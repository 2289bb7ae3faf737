/*
 * A plain answer record with a text, an integer value and three ids; setting its properties raises
 * no change notices.
 */
namespace SymeNix.SharedEntities.OSDI{
    public class Risposte{
        public string descrRisp { get; set; }
        public int valRisp { get; set; }
        public int idNumRisp { get; set; }
        public int IdIQD { get; set; }
        public int IdIQR { get; set; }

        public Risposte(){}
    }
}
