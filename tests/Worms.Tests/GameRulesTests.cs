/*
 * Checks Worm, Items and WormsDraw directly, without a form, using worms placed cell by cell. The
 * drawing tests compare pixels against the resource images. One of them swaps the ResourceManager
 * behind Resources to see every image the drawer reads. The rule tests cover wall and body
 * collision, eating and skulls, and where addItem may place an item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Worms.Properties;
using Xunit;

// DrawingDisposesEachImageItReads swaps the shared ResourceManager, so no other test may draw meanwhile.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Worms.Tests
{
    public class GameRulesTests
    {
        static Worm wormAt(params int[] xy)
        {
            // The size equals the number of points, and the last pair given becomes the head, as
            // the drawing test shows with the head at 110.
            Worm worm = new Worm(xy.Length / 2, (int)moving.RIGHT, 400, 400);
            for (int i = 0; i < xy.Length; i += 2)
            {
                worm.addNext(xy[i], xy[i + 1]);
            }
            return worm;
        }

        [Fact]
        public void DrawAllPaintsCellsAndDrawChangedErasesTheOldTail()
        {
            Worm worm = wormAt(100, 100, 110, 100);
            Items items = new Items(worm, 400, 400);
            items.itemPoints.Add(new ItemPoint(200, 200, (int)ItemTypes.SKULL));
            WormsDraw draw = new WormsDraw(worm, items, 400, 400);

            Bitmap frame = draw.drawAll((int)moving.RIGHT);
            Assert.Equal(Resources.wormtail.GetPixel(5, 5), frame.GetPixel(105, 105));
            Assert.Equal(Resources.wormhead.GetPixel(5, 5), frame.GetPixel(115, 105));
            Assert.Equal(Resources.skull.GetPixel(5, 5), frame.GetPixel(205, 205));
            // drawWorm turns the head image in place, so each read must be a fresh image.
            Assert.NotSame(Resources.wormhead, Resources.wormhead);

            worm.updateDraw();
            items.updateDraw();
            // updateDraw comes first, then one move that drops the tail. drawChanged must then
            // paint the old tail cell at 100 white, the old head at 110 as the tail and the new
            // head at 120.
            worm.Move((int)moving.RIGHT, true);
            frame = draw.drawChanged((int)moving.RIGHT);
            Assert.Equal(Color.White.ToArgb(), frame.GetPixel(105, 105).ToArgb());
            Assert.Equal(Resources.wormtail.GetPixel(5, 5), frame.GetPixel(115, 105));
            Assert.Equal(Resources.wormhead.GetPixel(5, 5), frame.GetPixel(125, 105));
        }

        // Hands out the real images and keeps each one, to see whether the drawing disposed it.
        class KeepingResourceManager : ResourceManager
        {
            public List<Image> images = new List<Image>();

            /// <summary>
            /// Uses the same base name and assembly as the real manager, so base.GetObject still
            /// loads the real images.
            /// </summary>
            public KeepingResourceManager() : base("Worms.Properties.Resources", typeof(Resources).Assembly) { }

            public override object GetObject(string name, CultureInfo culture)
            {
                object obj = base.GetObject(name, culture);
                images.Add((Image)obj);
                return obj;
            }
        }

        [Fact]
        public void DrawingDisposesEachImageItReads()
        {
            // resourceMan is the private static field behind Resources.ResourceManager; setting it
            // redirects every image property of Resources.
            FieldInfo field = typeof(Resources).GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic);
            // Reading the property keeps the real manager, so finally can put it back even if
            // drawing throws.
            ResourceManager real = Resources.ResourceManager;
            KeepingResourceManager keeping = new KeepingResourceManager();
            field.SetValue(null, keeping);
            try
            {
                Worm worm = wormAt(100, 100, 110, 100);
                Items items = new Items(worm, 400, 400);
                items.itemPoints.Add(new ItemPoint(200, 200, (int)ItemTypes.BERRY));
                new WormsDraw(worm, items, 400, 400).drawAll((int)moving.RIGHT);
            }
            finally
            {
                field.SetValue(null, real);
            }
            // Two worm cells and one berry give three reads.
            Assert.Equal(3, keeping.images.Count);
            foreach (Image image in keeping.images)
            {
                // A disposed Image throws ArgumentException on Width, so this shows each image the
                // drawer read was disposed.
                Assert.Throws<ArgumentException>(() => image.Width);
            }
        }

        [Fact]
        public void CheckCollisionCountsTheOuterRingAndTheBodyButNotAClearedTail()
        {
            // Cells at 0 and 390 form the outer ring: a head at 390 or at 0 collides, while a head
            // at 380 does not.
            Assert.True(wormAt(380, 100, 390, 100).checkCollision(400, 400));
            Assert.True(wormAt(10, 10, 0, 10).checkCollision(400, 400));
            Assert.False(wormAt(370, 100, 380, 100).checkCollision(400, 400));
            // The last point repeats the first, so the head sits on the tail cell.
            Assert.True(wormAt(100, 100, 110, 100, 110, 110, 100, 110, 100, 100).checkCollision(400, 400));

            Worm chasingTail = wormAt(100, 100, 110, 100, 110, 110, 100, 110);
            // Moving up takes the head from (100,110) to (100,100), the tail cell that the same
            // move frees, so it does not count.
            chasingTail.Move((int)moving.UP, true);
            Assert.False(chasingTail.checkCollision(400, 400));
        }

        [Fact]
        public void CheckItemWormCollisionGrowsOnFoodDiesOnSkullAndEatsOnce()
        {
            Worm worm = wormAt(100, 100);
            Items items = new Items(worm, 400, 400);
            // With no items the result is 0, neither NEW nor CLEAR.
            Assert.Equal(0, items.checkItemWormCollision());

            foreach (ItemTypes type in new[] { ItemTypes.BERRY, ItemTypes.GRASS, ItemTypes.SKULL })
            {
                items.clearItemPoints();
                items.itemPoints.Add(new ItemPoint(100, 100, (int)type));
                int expected = type == ItemTypes.SKULL ? (int)Drawing.CLEAR : (int)Drawing.NEW;
                Assert.Equal(expected, items.checkItemWormCollision());
                // The item just eaten is not reported a second time.
                Assert.Equal(0, items.checkItemWormCollision());
            }
        }

        [Fact]
        public void AddItemNeverUsesAWormCellOrAnotherItem()
        {
            Worm worm = new Worm(5, (int)moving.RIGHT, 400, 400);
            for (int x = 50; x <= 340; x += 10)
            {
                for (int y = 50; y <= 340; y += 10)
                {
                    // Skips only (330,50) and (330,60), leaving those two cells of the block free.
                    if (x != 330 || y > 60)
                    {
                        worm.addNext(x, y);
                    }
                }
            }
            Items items = new Items(worm, 400, 400);
            items.addItem((int)ItemTypes.BERRY);
            items.addItem((int)ItemTypes.GRASS);

            // addItem picks either free cell first at random.
            Point[] free = { new Point(330, 50), new Point(330, 60) };
            Assert.Contains(items.getPointAt(0), free);
            Assert.Contains(items.getPointAt(1), free);
            Assert.NotEqual(items.getPointAt(0), items.getPointAt(1));
        }
    }
}
