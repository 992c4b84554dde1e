/*
 * Per-point paint states: OLD is already painted, NEW needs painting, CLEAR needs erasing.
 */
namespace Worms
{
    public enum Drawing
    {
        OLD = 0,
        NEW = 1,
        CLEAR = 2
    }
}
