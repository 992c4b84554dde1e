/*
 * Movement directions numbered 1 to 4; each step shifts the head 10 pixels.
 */
namespace Worms
{
    public enum moving
    {
        UP = 1,
        RIGHT,
        DOWN,
        LEFT
    }
}
