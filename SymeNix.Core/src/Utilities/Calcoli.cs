/*
 * Computes statistics over lists of doubles: NaN entries are dropped first, and null is returned
 * when nothing is left.
 */
using System.Collections.Generic;
using System.Linq;

namespace SymeNix.Core.Utilities
{
    public static class Calcoli
    {
        public static double? CalcolaDeviazioneStandard(List<double> valori)
        {
            valori = valori.Where(x => !double.IsNaN(x)).ToList();
            int numValori = valori.Count;
            
            if (numValori == 0)
                return null;

            double average = valori.Any() ? valori.Average() : 0.0;

            double sumOfSquaresOfDifferences = valori.Select(x => (x - average) * (x - average)).Sum();
            // Population standard deviation, dividing by n rather than n-1: for 2,4,4,4,5,5,7,9
            // the mean is 5, the squared deviations sum to 32, and sqrt(32/8) is 2.
            double deviazioneStandard = System.Math.Sqrt(sumOfSquaresOfDifferences / numValori);

            return deviazioneStandard;
        }

        public static double? CalcolaPercentile(List<double> valori, double percentuale)
        {
            valori = valori.Where(x => !double.IsNaN(x)).ToList();
            int numValori = valori.Count;

            if (numValori == 0)
                return null;

            valori.Sort();
            // percentuale is a fraction, and index is a 1-based rank interpolated between
            // neighbours: 10,20,30,40 at 0.5 gives 2.5, so the result is 20 + 0.5*(30-20) = 25.
            double index = (numValori - 1) * percentuale + 1;
            if (index == 1)
            {
                return valori[0];
            }
            else if (index == numValori)
            {
                return valori[numValori - 1];
            }

            int i = (int)index;
            var diff = index - i;
            return valori[i - 1] + diff * (valori[i] - valori[i - 1]);
        }
    }
}
