/*
 * Drives a real Form1 through its timer and key events, then checks the board state and the
 * painted picture. The helpers call the protected OnTick and OnKeyDown, so the handlers run as
 * wired without a message loop or a running clock. Each test builds its own form, and several
 * clear the items first so that no item placed at random can land in the worm's path and change
 * the outcome.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Worms.Tests
{
    public class Form1Tests
    {
        // Raises the event as the timer or the keyboard would, through its wiring in Form1.Designer.cs.
        static void raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
        }

        static void tick(Form1 form)
        {
            raise(form.timer1, "OnTick", EventArgs.Empty);
        }

        static void press(Form1 form, Keys key)
        {
            raise(form, "OnKeyDown", new KeyEventArgs(key));
        }

        static Point head(Form1 form)
        {
            return form.worm.getHead().point;
        }

        // Leaves one item on the board, in the cell the head moves into on the next tick.
        static void putOnlyItemAhead(Form1 form, ItemTypes type)
        {
            form.items.clearItemPoints();
            // Head plus 10 in X is the next cell only because a new game starts moving right and
            // cells are 10 pixels apart.
            form.items.itemPoints.Add(new ItemPoint(head(form).X + 10, head(form).Y, (int)type));
        }

        [Fact]
        public void StartShowsTheWormAndThreeItems()
        {
            using (Form1 form = new Form1())
            {
                Assert.Equal(form.worm.getWormSize(), form.worm.wormPoints.Count);
                Assert.Equal(3, form.items.itemPoints.Count);
                Assert.True(form.timer1.Enabled);
                Bitmap picture = (Bitmap)form.pictureBox1.Image;
                // Adding 5 samples the middle of the 10 pixel cell, which must differ from the
                // white background.
                Assert.NotEqual(Color.White.ToArgb(), picture.GetPixel(head(form).X + 5, head(form).Y + 5).ToArgb());
                for (int index = 0; index < 3; index++)
                {
                    Point item = form.items.getPointAt(index);
                    Assert.NotEqual(Color.White.ToArgb(), picture.GetPixel(item.X + 5, item.Y + 5).ToArgb());
                }
            }
        }

        [Fact]
        public void ArrowKeySteersTheNextTick()
        {
            using (Form1 form = new Form1())
            {
                form.items.clearItemPoints();
                Point before = head(form);
                press(form, Keys.Down);
                tick(form);
                // Down adds one cell, 10 pixels, to Y on the very next tick.
                Assert.Equal(new Point(before.X, before.Y + 10), head(form));
            }
        }

        [Fact]
        public void EatingGrowsTheWormAndPlacesANewItemOfThatType()
        {
            using (Form1 form = new Form1())
            {
                putOnlyItemAhead(form, ItemTypes.GRASS);
                // The first tick moves onto the grass and sets grow; only the second keeps the
                // tail, so a worm of size 5 then counts 6 cells.
                tick(form);
                tick(form);
                Assert.Equal(form.worm.getWormSize() + 1, form.worm.wormPoints.Count);
                Assert.Single(form.items.itemPoints);
                Assert.Equal((int)ItemTypes.GRASS, form.items.getItemTypeAt(0));
                Assert.True(form.timer1.Enabled);
            }
        }

        [Fact]
        public void SkullWallAndOwnBodyEndTheGame()
        {
            using (Form1 form = new Form1())
            {
                putOnlyItemAhead(form, ItemTypes.SKULL);
                tick(form);
                Assert.False(form.timer1.Enabled);
                Assert.Contains("game over", form.Text);
            }
            using (Form1 form = new Form1())
            {
                form.items.clearItemPoints();
                // The board is 40 cells wide, so 40 ticks bound the run, and the loop stops as
                // soon as the timer is disabled.
                for (int ticks = 0; ticks < 40 && form.timer1.Enabled; ticks++)
                {
                    tick(form);
                }
                Assert.False(form.timer1.Enabled);
                // The game ends with the head on the last column, 390, not past the edge of the
                // board.
                Assert.Equal(390, head(form).X);
            }
            using (Form1 form = new Form1())
            {
                form.items.clearItemPoints();
                // The worm is moving right, so Left turns the head back into its own body.
                press(form, Keys.Left);
                tick(form);
                Assert.False(form.timer1.Enabled);
            }
        }

        [Fact]
        public void EnterAfterGameOverStartsANewGame()
        {
            using (Form1 form = new Form1())
            {
                form.items.clearItemPoints();
                press(form, Keys.Left);
                tick(form);
                Assert.False(form.timer1.Enabled);

                // Enter restarts here only because the timer is stopped; the same worm and items
                // are reset.
                press(form, Keys.Enter);
                Assert.True(form.timer1.Enabled);
                Assert.Equal("Worms", form.Text);
                Assert.Equal(form.worm.getWormSize(), form.worm.wormPoints.Count);
                Assert.Equal(3, form.items.itemPoints.Count);
            }
        }
    }
}
