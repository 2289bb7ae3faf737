/*
 * Adds no members of its own and only gives ChartBase a separate type name.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.Core.Common;

namespace SymeNix.SharedEntities.DataManagement
{
    public class ScaricoDato :ChartBase
    {

    }
}
