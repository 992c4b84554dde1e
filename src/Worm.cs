/*
 * Keeps the worm as a list of segments on a 10-pixel grid, with the tail at index 0 and the head
 * at the last index. Move appends a new head one cell away and flags segments for WormsDraw. The
 * previous head is flagged NEW so it is repainted as body, and the tail can be flagged CLEAR so it
 * is erased. updateDraw later settles those flags. checkCollision tests the head against the walls
 * and against the body that is still in place. The list is public and is also read by Items to
 * keep new items off the worm.
 */
using System.Collections.Generic;
using System;

namespace Worms
{
    class Worm
    {
        private int defaultMove;
        private int defaultSize;
        private int imageX;
        private int imageY;

        private Random rnd;

        public List<WormPoint> wormPoints = null;

        public Worm(int size, int move, int X, int Y)
        {
            this.defaultMove = move;
            this.defaultSize = size;
            this.imageX = X;
            this.imageY = Y;

            wormPoints = new List<WormPoint>();
            rnd = new Random();
        }

        /// <summary>
        /// Rebuilds the struct entry at the same index, because list indexing yields a copy that
        /// cannot be changed in place.
        /// </summary>
        public void setDraw(int index, int value)
        {
            if (wormPoints != null)
            {
                WormPoint wormPoint = new WormPoint(wormPoints[index].point, value);
                wormPoints.RemoveAt(index);
                wormPoints.Insert(index, wormPoint);
            }
        }

        public int getDraw(int index)
        {
            if (wormPoints != null)
            {
                return wormPoints[index].draw;
            }
            else return -1;
        }
        /// <summary>
        /// Returns the size given to the constructor, not the current number of segments.
        /// </summary>
        public int getWormSize()
        {
            return defaultSize;
        }

        public int addHead()
        {
            int cellsX = imageX / 10;
            int cellsY = imageY / 10;

            // Example: imageY 400 gives 40 cells and rnd.Next(15, 25), so Y is 150 to 240, leaving
            // a 15-cell margin from each wall.
            int startX = rnd.Next(15, cellsX - 15) * 10;
            int startY = rnd.Next(15, cellsY - 15) * 10;

            WormPoint wormPoint = new WormPoint(startX, startY);
            wormPoints.Add(wormPoint);
            return wormPoints.Count;
        }

        public int addNext(WormPoint point)
        {
            wormPoints.Add(point);
            return wormPoints.Count;
        }

        public int addNext(int X, int  Y)
        {
            WormPoint wormPoint = new WormPoint(X, Y);
            wormPoints.Add(wormPoint);
            return wormPoints.Count;
        }

        /// <summary>
        /// addNext runs first, so Count - 2 then names the previous head, which is set to NEW so
        /// drawWorm repaints it with the body image. Without removeTail the worm grows by one cell.
        /// With removeTail, index 0 is only flagged CLEAR here and leaves the list in updateDraw.
        /// </summary>
        public void Move(int moveDir, bool removeTail)
        {
            WormPoint head = getHead();
            switch (moveDir)
            {
                case (int)moving.UP:
                    addNext(head.point.X, head.point.Y - 10);
                    break;
                case (int)moving.RIGHT:
                    addNext(head.point.X + 10, head.point.Y);
                    break;
                case (int)moving.DOWN:
                    addNext(head.point.X, head.point.Y + 10);
                    break;
                case (int)moving.LEFT:
                    addNext(head.point.X - 10, head.point.Y);
                    break;
            }
            if (removeTail)
            {
                setDraw(0, (int)Drawing.CLEAR);
            }
            setDraw(wormPoints.Count - 2, (int)Drawing.NEW);
        }

        public bool checkCollision(int xMax, int yMax)
        {
            bool wallCollision = true;
            WormPoint head = getHead();

            // The head must lie strictly inside both bounds. With xMax 400, X from 10 to 380
            // passes, while 0 or 390 counts as a wall hit. The self check only runs inside these
            // bounds.
            if (head.point.Y > 0 && head.point.Y < yMax - 10 && head.point.X > 0 && head.point.X < xMax - 10)
            {
                wallCollision = checkWormCollision();
            }
            return wallCollision;
        }

        bool checkWormCollision()
        {
            bool collision = false;
            WormPoint head = getHead();

            // Starts just below the head and ignores CLEAR segments, so stepping into the tail
            // cell that is being vacated on this move is not a collision.
            for (int wormIndex = wormPoints.Count - 2; wormIndex >= 0; wormIndex--)
            {
                if (head.point.X == wormPoints[wormIndex].point.X && head.point.Y == wormPoints[wormIndex].point.Y && wormPoints[wormIndex].draw != (int)Drawing.CLEAR)
                {
                    collision = true;
                }
            }
            return collision;
        }

        public WormPoint getHead()
        {
            return wormPoints[wormPoints.Count - 1];
        }

        public void updateDraw()
        {
            for (int wormIndex = 0; wormIndex < wormPoints.Count; wormIndex++)
            {
                switch (getDraw(wormIndex))
                {
                    case (int)Drawing.NEW:
                        setDraw(wormIndex, (int)Drawing.OLD);
                        break;
                    case (int)Drawing.CLEAR:
                        wormPoints.RemoveAt(wormIndex);
                        break;
                }
            }
        }
        public void clearWormPoints()
        {
            wormPoints.Clear();
        }
    }
}
