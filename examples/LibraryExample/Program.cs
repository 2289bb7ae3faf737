/*
 * Command-line demo of the shared libraries. It parses a birth date and one or more glucose
 * values, then prints a patient code, the age, the mean, standard deviation and median, two tile
 * states, and the values encrypted as one comma-joined string. Fewer than two arguments print the
 * usage and return 1. A malformed date or number makes ParseExact or Parse throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DorsaLio;
using SymeNix.Core.Utilities;
using SymeNix.DatiComuni;
using SymeNix.SharedEntities.Anagrafica;
using SymeNix.SharedEntities.Dashboard;

namespace LibraryExample
{
    /// <summary>
    /// Usage: LibraryExample.exe BIRTHDATE(yyyy-MM-dd) GLUCOSE [GLUCOSE ...]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: LibraryExample.exe yyyy-MM-dd glucose [glucose ...]");
                return 1;
            }
            DateTime nascita = DateTime.ParseExact(args[0], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            // Parsing uses the invariant culture, so a decimal point is expected whatever the
            // system locale is.
            List<double> valori = args.Skip(1).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToList();
            var paziente = new AnagraficaBase { DDN = nascita, IdAna = 42 };

            Console.WriteLine("patient code: " + paziente.CodicePaziente);
            Console.WriteLine("age: " + DatiBasePaziente.CalcolaEta(nascita) + (paziente.IsBambino ? " (child)" : ""));
            Console.WriteLine("mean: " + valori.Average().ToString("0.0", CultureInfo.InvariantCulture));
            Console.WriteLine("standard deviation: " + Calcoli.CalcolaDeviazioneStandard(valori).Value.ToString("0.00", CultureInfo.InvariantCulture));
            Console.WriteLine("median: " + Calcoli.CalcolaPercentile(valori, 0.5).Value.ToString("0.0", CultureInfo.InvariantCulture));
            Console.WriteLine("average tile: " + DashboardUtil.GetStatoAverageBG(valori.Average(), 70, 180, 54, 250));
            // Integer division truncates the percentage: 2 of 3 values within 70 to 180 gives 200
            // / 3 = 66.
            var tile = new GlucoseRangeTile { NormalDown = 0, NormalUp = 0, InRange = valori.Count(v => v >= 70 && v <= 180) * 100 / valori.Count };
            Console.WriteLine("in range: " + tile.Normal + "% -> " + tile.Stato);
            Console.WriteLine("encrypted: " + new Crypt().CodificaStringa(string.Join(",", args.Skip(1))));
            return 0;
        }
    }
}
