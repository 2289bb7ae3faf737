/*
 * Statuses a tile can take: judgement levels, plain colour names and NODATAGRAY.
 */
namespace SymeNix.Core.BaseClasses
{
    public enum TileStatus
    {
        NOSTATUS,
        POSITIVE,
        NEUTRAL,
        NEGATIVE,
        NonDisponibile,
        LIGHTGREEN,
        SKYBLUE,
        PURPLE,
        YELLOW,
        RED,
        NODATAGRAY
    }
}
