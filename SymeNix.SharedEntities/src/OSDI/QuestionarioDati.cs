/*
 * A plain score record with IdIQ, sezione, punteggio and data, and no change notification.
 */
using System;

namespace SymeNix.SharedEntities.OSDI
{
    public class QuestionarioDati
    {
        public int IdIQ { get; set; }
        public int sezione { get; set; }
        public int punteggio { get; set; }
        public DateTime data { get; set; }
    }
}
