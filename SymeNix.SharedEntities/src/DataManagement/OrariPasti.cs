/*
 * Plain holder for a time window given by a start and an end TimeSpan, with two descriptions and
 * an int PreOrPost value.
 */
using System;

namespace SymeNix.SharedEntities.DataManagement
{
    public class OrariPasti
    {
        public string Descrizione { get; set; }
        public string SottoDescrizione { get; set; }
        public int PreOrPost { get; set; }
        public TimeSpan OraInizio { get; set; }
        public TimeSpan OraFine { get; set; }
    }
}
