/*
 * Builds the worm, the items and the drawer once in the constructor, all on the same board size,
 * then runs the game as a series of timer ticks. Each tick moves the worm, checks walls, body and
 * items, paints the changed cells, and only then calls updateDraw on worm and items. newGame uses
 * the same order after its full paint. A game over stops the timer, and Enter restarts only while
 * the timer is stopped, resetting the same objects rather than building new ones.
 */
using System;
using System.Windows.Forms;

namespace Worms
{
    /// <summary>
    /// Runs the game on a 400 by 400 board: one tick of timer1 moves the worm one cell and paints
    /// only the changed cells.
    /// </summary>
    public partial class Form1 : Form
    {
        private const int boardX = 400;
        private const int boardY = 400;
        /// <summary>
        /// Kept as an int because Worm.Move and the drawer take directions as int values.
        /// </summary>
        private const int startDirection = (int)moving.RIGHT;

        internal Worm worm = null;
        internal Items items = null;
        private WormsDraw wormsDraw = null;

        private int direction;
        // Set when the worm ate, so the next move keeps the tail and the worm grows by one cell.
        private bool grow;

        public Form1()
        {
            InitializeComponent();

            worm = new Worm(5, startDirection, boardX, boardY);
            items = new Items(worm, boardX, boardY);
            wormsDraw = new WormsDraw(worm, items, boardX, boardY);
            newGame();
        }

        void newGame()
        {
            direction = startDirection;
            grow = false;

            worm.clearWormPoints();
            items.clearItemPoints();
            worm.addHead();
            // Starting from the single head, each Move with false keeps the tail and adds a cell,
            // so a size of 5 takes four moves.
            while (worm.wormPoints.Count < worm.getWormSize())
            {
                worm.Move(direction, false);
            }
            items.addItem((int)ItemTypes.BERRY);
            items.addItem((int)ItemTypes.GRASS);
            items.addItem((int)ItemTypes.SKULL);

            pictureBox1.Image = wormsDraw.drawAll(direction);
            worm.updateDraw();
            items.updateDraw();

            Text = "Worms";
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Growth from the previous tick takes effect here: while grow is true the tail stays,
            // so the cell count rises by one on the tick after eating.
            worm.Move(direction, !grow);
            grow = false;

            bool gameOver = worm.checkCollision(boardX, boardY);
            switch (items.checkItemWormCollision())
            {
                case (int)Drawing.NEW:
                    // The eaten item is the one just marked CLEAR; a new one of its type replaces it.
                    grow = true;
                    items.addItem(items.getItemTypeAt(items.itemPoints.FindIndex(element => element.draw == (int)Drawing.CLEAR)));
                    break;
                case (int)Drawing.CLEAR:
                    // A skull comes back as CLEAR and ends the game just as a wall or the body
                    // does.
                    gameOver = true;
                    break;
            }

            pictureBox1.Image = wormsDraw.drawChanged(direction);
            pictureBox1.Refresh();
            worm.updateDraw();
            items.updateDraw();

            if (gameOver)
            {
                timer1.Stop();
                Text = "Worms - game over, Enter for a new game";
            }
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    direction = (int)moving.UP;
                    break;
                case Keys.Right:
                    direction = (int)moving.RIGHT;
                    break;
                case Keys.Down:
                    direction = (int)moving.DOWN;
                    break;
                case Keys.Left:
                    direction = (int)moving.LEFT;
                    break;
                case Keys.Enter:
                    // Enter is ignored while a game runs. Arrow keys are not checked against
                    // reversing, so turning straight back ends the game on the next tick.
                    if (!timer1.Enabled)
                    {
                        newGame();
                    }
                    break;
            }
        }
    }
}
