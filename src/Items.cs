/*
 * Places and tracks pickup items on a grid of 10-pixel cells, tied to one Worm so that new items
 * avoid its segments. Each ItemPoint carries a Drawing state that moves through a cycle. addItem
 * creates an entry as NEW, and checkItemWormCollision marks an eaten item CLEAR. WormsDraw paints
 * NEW images and erases CLEAR cells, then updateDraw turns NEW into OLD and drops CLEAR entries.
 * The public itemPoints list is also read directly by WormsDraw, so its order is the index space
 * for setDraw and getDraw.
 */
using System.Collections.Generic;
using System.Drawing;
using System;

namespace Worms
{
    class Items
    {
        private int imageX;
        private int imageY;

        private Worm worm = null;
        private Random rnd;

        public List<ItemPoint> itemPoints = null;

        public Items(Worm worm, int X, int Y)
        {
            this.worm = worm;
            this.imageX = X;
            this.imageY = Y;

            itemPoints = new List<ItemPoint>();
            rnd = new Random();
        }

        /// <summary>
        /// Indexing a List of structs returns a copy, so the entry is rebuilt with the new state
        /// and put back at the same index, keeping list order and other indexes unchanged.
        /// </summary>
        public void setDraw(int index, int value)
        {
            if (itemPoints != null)
            {
                ItemPoint itemPoint = new ItemPoint(itemPoints[index].point, itemPoints[index].item, value);
                itemPoints.RemoveAt(index);
                itemPoints.Insert(index, itemPoint);
            }
        }

        /// <summary>
        /// Returns -1 only when the list is null; an index out of range still throws.
        /// </summary>
        public int getDraw(int index)
        {
            if (itemPoints != null)
            {
                return itemPoints[index].draw;
            }
            else return -1;
        }

        public void addItem(int item)
        {
            if (itemPoints != null)
            {
                int found = -2;

                int startX = 0;
                int startY = 0;

                // found stays -2 while the candidate cell is taken by the worm or another item,
                // and a free cell leaves -1, which ends the loop. Example: imageX 400 gives 40
                // cells and rnd.Next(5, 35), so X is a multiple of 10 from 50 to 340.
                while (found == -2)
                {
                    int cellsX = imageX / 10;
                    int cellsY = imageY / 10;

                    startX = rnd.Next(5, cellsX - 5) * 10;
                    startY = rnd.Next(5, cellsY - 5) * 10;

                    try
                    {
                        found = worm.wormPoints.FindIndex(element => element.point.X == startX && element.point.Y == startY);
                        if (found != -1)
                        {
                            found = -2;
                        }
                        else
                        {
                            found = itemPoints.FindIndex(element => element.point.X == startX && element.point.Y == startY);
                            if (found != -1)
                            {
                                found = -2;
                            }
                        }
                    } catch
                    {
                        // An exception also ends the loop with -1, and the item is then placed at
                        // the last drawn position.
                        found = -1;
                    }
                }
                ItemPoint itemPoint = new ItemPoint(startX, startY, item);
                itemPoints.Add(itemPoint);
            }
        }

        /// <summary>
        /// Returns NEW (1) when the head sits on a berry or grass, CLEAR (2) on a skull, and 0
        /// otherwise. Items already flagged CLEAR are skipped, so an eaten item is counted only
        /// once before updateDraw removes it.
        /// </summary>
        public int checkItemWormCollision()
        {
            int state = 0;
            WormPoint head = worm.getHead();
            int foundIndex = itemPoints.FindIndex(element => element.point.X == head.point.X && element.point.Y == head.point.Y && !(element.draw == (int)Drawing.CLEAR));
            if (foundIndex != -1)
            {
                switch (itemPoints[foundIndex].item)
                {
                    case (int)ItemTypes.BERRY:
                        setDraw(foundIndex, (int)Drawing.CLEAR);
                        state = (int)Drawing.NEW;
                        break;
                    case (int)ItemTypes.GRASS:
                        setDraw(foundIndex, (int)Drawing.CLEAR);
                        state = (int)Drawing.NEW;
                        break;
                    case (int)ItemTypes.SKULL:
                        setDraw(foundIndex, (int)Drawing.CLEAR);
                        state = (int)Drawing.CLEAR;
                        break;
                }
            }
            return state;
        }

        /// <summary>
        /// NEW becomes OLD so the image is not painted again, and CLEAR entries leave the list; if
        /// this ran before drawing, erased cells would never get their white square.
        /// </summary>
        public void updateDraw()
        {
            for (int itemIndex = 0; itemIndex < itemPoints.Count; itemIndex++)
            {
                switch (getDraw(itemIndex))
                {
                    case (int)Drawing.NEW:
                        setDraw(itemIndex, (int)Drawing.OLD);
                        break;
                    case (int)Drawing.CLEAR:
                        itemPoints.RemoveAt(itemIndex);
                        break;
                }
            }
        }

        public int getItemTypeAt(int index)
        {
            return itemPoints[index].item;
        }

        public Point getPointAt(int index)
        {
            return itemPoints[index].point;
        }

        public void clearItemPoints()
        {
            itemPoints.Clear();
        }
    }
}
