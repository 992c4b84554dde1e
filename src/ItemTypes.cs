/*
 * Item kinds stored as ints in ItemPoint.item; SKULL makes collision return CLEAR.
 */
namespace Worms
{
    public enum ItemTypes
    {
        BERRY = 1,
        GRASS = 2,
        SKULL = 3
    }
}
