using System.Collections.Generic;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// Orders readings by date, oldest first ("crescente").
    /// </summary>
    public class ComparaDatiStrumentoCre : IComparer<DatiStrumento>
    {
        public int Compare(DatiStrumento x, DatiStrumento y)
        {
            return x.Data.CompareTo(y.Data);
        }
    }
}
