/*
 * Gives each growth-chart series a fixed integer from 0 to 21: three leading codes, eleven
 * C-numbered lines, six BMI lines, then two visit series.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum Curve
    {
        L = 0,
        S = 1,
        M = 2,

        C3 = 3,
        C5 = 4,
        C10 = 5,
        C15 = 6,
        C25 = 7,
        C50 = 8,
        C75 = 9,
        C85 = 10,
        C90 = 11,
        C95 = 12,
        C97 = 13,

        BMI16 = 14,
        BMI17 = 15,
        BMI18_5 = 16,
        BMI25 = 17,
        BMI30 = 18,
        BMI35 = 19,

        Visita = 20,
        VisitePrecedenti = 21
    }
}
