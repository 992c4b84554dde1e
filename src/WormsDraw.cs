/*
 * Paints the worm and items onto one persistent bitmap and returns that same bitmap on each call.
 * Entries flagged NEW get images and entries flagged CLEAR get a white 10-by-10 square; OLD
 * entries are left as they were. drawAll first wipes the canvas white, while drawChanged paints
 * over the previous frame. Items are drawn before the worm, so a segment covers an item in the
 * same cell. The flags read here are reset by the updateDraw methods of Worm and Items.
 */
using System.Drawing;
using Worms.Properties;

namespace Worms
{
    class WormsDraw
    {
        /// <summary>
        /// Lives as long as this object; graphic draws into it, and callers receive this same
        /// instance each time.
        /// </summary>
        private Bitmap canvas;
        private Pen pen;
        private Brush brush;
        private Graphics graphic;

        private Worm worm = null;
        private Items items = null;

        public WormsDraw(Worm worm, Items items, int pictureX, int pictureY)
        {
            this.worm = worm;
            this.items = items;

            canvas = new Bitmap(pictureX, pictureY);
            pen = new Pen(Color.White, 3);
            brush = new SolidBrush(Color.White);
            graphic = Graphics.FromImage(canvas);
        }

        public Bitmap drawAll(int wormDirection)
        {
            if (worm == null || items == null)
            {
                return null;
            }
            else
            {
                // After clearing, OLD entries are not repainted; only entries still flagged NEW
                // come back.
                graphic.Clear(Color.White);
                drawItems();
                drawWorm(wormDirection);
                return canvas;
            }
        }

        /// <summary>
        /// Draws over the last frame without clearing, relying on the CLEAR squares to erase cells
        /// left by the tail or by eaten items.
        /// </summary>
        public Bitmap drawChanged(int wormDirection)
        {
            if (worm == null || items == null)
            {
                return null;
            }
            else
            {
                drawItems();
                drawWorm(wormDirection);
                return canvas;
            }
        }
        
        void drawItems()
        {
            for (int itemIndex = 0; itemIndex < items.itemPoints.Count; itemIndex++)
            {
                Image itemImage;
                // The item's image is drawn with its top-left corner at the item's point, and its
                // type picks berry, grass or skull.
                switch (items.getDraw(itemIndex))
                {
                    case (int)Drawing.NEW:
                        itemImage = null;
                        switch (items.itemPoints[itemIndex].item)
                        {
                            case (int)ItemTypes.BERRY:
                                itemImage = Resources.berry;
                                break;
                            case (int)ItemTypes.GRASS:
                                itemImage = Resources.grass;
                                break;
                            case (int)ItemTypes.SKULL:
                                itemImage = Resources.skull;
                                break;
                        }
                        graphic.DrawImage(itemImage, items.itemPoints[itemIndex].point.X, items.itemPoints[itemIndex].point.Y);
                        itemImage.Dispose();
                        break;
                    case (int)Drawing.CLEAR:
                        // Same white as the background that drawAll clears to.
                        graphic.FillRectangle(brush, items.itemPoints[itemIndex].point.X, items.itemPoints[itemIndex].point.Y, 10, 10);
                        break;
                }
            }
        }

        void drawWorm(int wormDirection)
        {
            for (int wormIndex = 0; wormIndex < worm.wormPoints.Count; wormIndex++)
            {
                Image wormImage;
                switch (worm.getDraw(wormIndex))
                {
                    case (int)Drawing.NEW:
                        // The last segment is the head; any other segment flagged NEW, such as the
                        // previous head after Worm.Move, is drawn with the body image.
                        if (wormIndex != worm.wormPoints.Count - 1)
                        {
                            wormImage = Resources.wormtail;
                            graphic.DrawImage(wormImage, worm.wormPoints[wormIndex].point.X, worm.wormPoints[wormIndex].point.Y);
                            wormImage.Dispose();
                        }
                        else
                        {
                            wormImage = Resources.wormhead;
                            // RotateFlip turns the image clockwise: none for UP, 90° for RIGHT,
                            // 180° for DOWN and 270° for LEFT, so the stored image serves as the
                            // up-facing head.
                            switch (wormDirection)
                            {
                                case (int)moving.UP:
                                    wormImage.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                                    break;
                                case (int)moving.RIGHT:
                                    wormImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                    break;
                                case (int)moving.DOWN:
                                    wormImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                    break;
                                case (int)moving.LEFT:
                                    wormImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                    break;
                            }
                            graphic.DrawImage(wormImage, worm.wormPoints[wormIndex].point.X, worm.wormPoints[wormIndex].point.Y);
                            wormImage.Dispose();
                        }
                        break;
                    case (int)Drawing.CLEAR:
                        graphic.FillRectangle(brush, worm.wormPoints[wormIndex].point.X, worm.wormPoints[wormIndex].point.Y, 10, 10);
                        break;
                }
            }
        }
    }   
}
