/*
 * Database engine kinds; SQL is the only member declared here.
 */
namespace SymeNix.Core.BaseClasses
{
    public enum DBEngineType
    {
        SQL
    }
}
