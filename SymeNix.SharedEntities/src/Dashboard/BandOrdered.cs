/*
 * Plain data holder with a band ID, a double value, an int value and an order position, and no
 * logic.
 */
namespace SymeNix.SharedEntities.Dashboard
{
    public class BandOrdered
    {
        public int BandID { get; set; }
        public double RealBandValue { get; set; }
        public int RoundedBandValue { get; set; }
        public int BandOrder { get; set; }
    }
}
