/*
 * Holds one item's pixel position, its ItemTypes value as an int, and a Drawing state as an int.
 * The two shorter constructors start the state at NEW so a fresh item gets painted. The third
 * takes the state directly, which Items.setDraw uses to rebuild an entry with a changed state.
 */
using System.Drawing;

namespace Worms
{
    public struct ItemPoint
    {
        public Point point;
        public int item;

        private int drawState;
        

        public ItemPoint(Point point, int item)
        {
            this.point = point;
            this.item = item;
            this.drawState = 0;
            this.draw = (int)Drawing.NEW;
        }

        public ItemPoint(int x, int y, int item)
        {
            this.point = new Point(x, y);
            this.item = item;
            this.drawState = 0;
            this.draw = (int)Drawing.NEW;
        }

        public ItemPoint(Point point, int item, int draw)
        {
            this.point = point;
            this.item = item;
            this.drawState = 0;
            this.draw = draw;
        }

        public int draw
        {
            get { return drawState; }
            set { drawState = value; }
        }
    }
}
