/*
 * Turns glucose, hypo/hyper and insulin figures into TileStatus values for dashboard tiles, and
 * computes period helpers (months in a range, readings per day) that feed them. A missing key
 * input yields NOSTATUS. GetStatoAverageInsulin takes the statuses produced by the hypo and hyper
 * methods.
 */
using SymeNix.Core.BaseClasses;
using System;

namespace SymeNix.Core.Utilities
{
    public class DashboardUtil
    {
        public static TileStatus GetStatoBGMeasurements(short? BGNumPerDay, double? ValuePerDay)
        {
            if (BGNumPerDay != null && ValuePerDay != null)
            {
                // The neutral threshold is 75% of the daily target, rounded to one decimal: a
                // target of 4 gives 3.0, so 3.5 per day is NEUTRAL and 2.9 is NEGATIVE.
                var checkNeutral = Math.Round(BGNumPerDay.Value * 0.75, 1);

                if (ValuePerDay >= BGNumPerDay)
                {
                    return TileStatus.POSITIVE;
                }
                else if ((ValuePerDay >= checkNeutral) && (ValuePerDay < BGNumPerDay))
                {
                    return TileStatus.NEUTRAL;
                }
                else
                {
                    return TileStatus.NEGATIVE;
                }
            }

            return TileStatus.NOSTATUS;
        }
        
        public static TileStatus GetStatoHypo(double? SevereNum, short? HypoEvents, double? EventsPerMonth)
        {
            if (SevereNum != null && HypoEvents != null)
            {
                // Any severe event forces NEGATIVE. Otherwise, up to HypoEvents per month is
                // POSITIVE, more than twice that is NEGATIVE, and anything in between is NEUTRAL
                // (with a limit of 2, 3 events is NEUTRAL and 5 is NEGATIVE). A null
                // EventsPerMonth fails both lifted comparisons and lands on NEUTRAL.
                if (SevereNum > 0)
                {
                    return TileStatus.NEGATIVE;
                }
                else if (EventsPerMonth <= HypoEvents)
                {
                    return TileStatus.POSITIVE;
                }
                else if (EventsPerMonth > 2 * HypoEvents)
                {
                    return TileStatus.NEGATIVE;
                }
                else
                {
                    return TileStatus.NEUTRAL;
                }
            }

            return TileStatus.NOSTATUS;
        }

        public static TileStatus GetStatoHyper(double? SevereNum, short? HyperEvents, double? EventsPerMonth)
        {
            if (SevereNum != null && HyperEvents != null)
            {
                // Applies the same rule as GetStatoHypo to hyper events.
                if (SevereNum > 0)
                {
                    return TileStatus.NEGATIVE;
                }
                else if (EventsPerMonth <= HyperEvents)
                {
                    return TileStatus.POSITIVE;
                }
                else if (EventsPerMonth > 2 * HyperEvents)
                {
                    return TileStatus.NEGATIVE;
                }
                else
                {
                    return TileStatus.NEUTRAL;
                }
            }

            return TileStatus.NOSTATUS;
        }

        public static TileStatus GetStatoAverageInsulin(double? UnitsPerDay, TileStatus StatoHypo, TileStatus StatoHyper)
        {
            TileStatus StatoInsuline = TileStatus.NOSTATUS;

            if (UnitsPerDay != null && UnitsPerDay > 0.01)
            {
                // Either tile NEGATIVE, or both NEUTRAL, gives NEGATIVE; one NEUTRAL gives
                // NEUTRAL; anything else, including NOSTATUS, counts as POSITIVE. Units at or
                // below 0.01 are treated as no data.
                if (StatoHypo == TileStatus.NEGATIVE || StatoHyper == TileStatus.NEGATIVE)
                {
                    StatoInsuline = TileStatus.NEGATIVE;
                }
                else if (StatoHypo == TileStatus.NEUTRAL && StatoHyper == TileStatus.NEUTRAL)
                {
                    StatoInsuline = TileStatus.NEGATIVE;
                }
                else if (StatoHypo == TileStatus.NEUTRAL || StatoHyper == TileStatus.NEUTRAL)
                {
                    StatoInsuline = TileStatus.NEUTRAL;
                }
                else
                {
                    StatoInsuline = TileStatus.POSITIVE;
                }
            }

            return StatoInsuline;
        }
        
        public static TileStatus GetStatoAverageBG(double? AverageBG, int NormalDown, int NormalUp, int Hypo, int Hyper)
        {
            if (AverageBG != null && AverageBG > 0.01)
            {
                // Bounds are inclusive. The normal band is tested first, so values outside it but
                // within Hypo..Hyper are NEUTRAL.
                if (AverageBG >= NormalDown && AverageBG <= NormalUp)
                {
                    return TileStatus.POSITIVE;
                }
                else if (AverageBG >= Hypo && AverageBG <= Hyper)
                {
                    return TileStatus.NEUTRAL;
                }
                else
                {
                    return TileStatus.NEGATIVE;
                }
            }

            return TileStatus.NOSTATUS;
        }

        public static double GetMonthsNumber(DateTime dataDa, DateTime dataA)
        {
            // Counts days inclusively, so a one-day range gives 1; Days truncates and includes the
            // time part. Dividing by 30.4375 (365.25/12) gives months: 30 days is about 0.986. A
            // range ending one day before it starts would give 0, and is forced to 1.
            int daysNum = dataA.Subtract(dataDa).Days + 1;

            if (daysNum == 0)
                daysNum = 1;

            return (daysNum / 30.4375);
        }

        public static TileStatus GetStatoGlucoseRange(int? NormalGlicemy)
        {
            if (NormalGlicemy != null)
            {
                if (NormalGlicemy >= 80)
                {
                    return TileStatus.POSITIVE;
                }
                else if (NormalGlicemy >= 50 && NormalGlicemy < 80)
                {
                    return TileStatus.NEUTRAL;
                }
                else
                {
                    return TileStatus.NEGATIVE;
                }
            }

            return TileStatus.NOSTATUS;
        }

        public static double? CalcolaBGMeasurements(int numGlicemie, DateTime dataA, DateTime dataDa)
        {
            double? ValoreMedioGiornaliero = null;

            if (numGlicemie > 0)
            {
                // Uses dates only and counts both ends; note that dataA comes before dataDa in the
                // parameter list. For example, 28 readings from day 1 to day 7 give 28/7 = 4.0.
                // Reversed ranges fall back to one day.
                int dataDiff = (dataA.Date - dataDa.Date).Days + 1;

                if (dataDiff <= 0)
                    dataDiff = 1;

                ValoreMedioGiornaliero = Math.Round(System.Convert.ToDouble(numGlicemie)/dataDiff,1);
            }

            return ValoreMedioGiornaliero;
        }
    }
}
