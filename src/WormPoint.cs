/*
 * Holds one worm segment's pixel position and a Drawing state as an int. The constructors that
 * take no state start at NEW so the segment gets painted. The state-taking one lets Worm.setDraw
 * rebuild an entry with a new state.
 */
using System.Drawing;

namespace Worms
{
    public struct WormPoint
    {
        public Point point;

        private int drawState;

        public WormPoint(Point point)
        {
            this.point = point;
            this.drawState = 0;
            this.draw = (int)Drawing.NEW;
        }

        public WormPoint(int x, int y)
        {
            this.point = new Point(x, y);
            this.drawState = 0;
            this.draw = (int)Drawing.NEW;
        }

        public WormPoint(Point point, int draw)
        {
            this.point = point;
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
