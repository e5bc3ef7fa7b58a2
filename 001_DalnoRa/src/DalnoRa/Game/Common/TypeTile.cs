/*
 * Has a single tile kind, so every TypeTile value defaults to standard.
 */
namespace DalnoRa.Game.Common
{
    public enum TypeTile
    {
        standard
    }
}
