/*
 * A DateTime range plus an integer Campo. Both bounds start at DateTime.MinValue until set.
 */
namespace SymeNix.SharedEntities.Common
{
    #region Using Directives

    using System;

    #endregion Using Directives

    public class DateRange : BaseRange<DateTime>
    {
        #region Public Properties

        public int Campo { get; set; }

        #endregion Public Properties
    }
}
