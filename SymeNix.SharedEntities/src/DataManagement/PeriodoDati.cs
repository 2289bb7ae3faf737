/*
 * Adds no members of its own; it is a BaseModel subclass with no state.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;


namespace SymeNix.SharedEntities.DataManagement
{
    public class PeriodoDati : BaseModel
    {
    }
}
