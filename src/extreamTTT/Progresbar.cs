/*
 * Draws a horizontal bar whose width is split between the X and O counts in
 * game.level_Multi.stats, with a number label at each end. Update recomputes the two segment
 * lengths from those counts. Draw lays the X segment from the left edge and the O segment directly
 * after it, so Update should run before Draw each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace extreamTTT
{
    class Progresbar
    {

        private Game1 game;

        private Rectangle rectangle;

        private Texture2D progressBarX;
        private Rectangle progressBarXRect;

        private Texture2D progressBarO;
        private Rectangle progressBarORect;

        private Texture2D whiteBox;

        private int X_count;
        private int O_count;

        private float X_rectLength;
        private float O_rectLength;

        public void Initialize(Game1 g)
        {
            game = g;

            // The bar is 500 by 20 at x 390, so its centre sits at x 640, the middle of a
            // 1280-wide screen.
            rectangle = new Rectangle(390, 0, 500, 20);

            X_rectLength = 0;
            O_rectLength = 0;

        }

        public void LoadContent()
        {
            whiteBox = game.Content.Load<Texture2D>("images/blankWhiteBlock");

            progressBarX = game.Content.Load<Texture2D>("images/progressBarX");
            progressBarO = game.Content.Load<Texture2D>("images/progressBarO");

        }

        public void UnloadContent()
        {
        }

        public void Update()
        {

            X_count = game.level_Multi.stats.numOf_X;
            O_count = game.level_Multi.stats.numOf_O;

            // Guards the division: with no markers both segments are empty. For example, 3 X and 1
            // O give segments of 375 and 125 pixels.
            if (X_count + O_count > 0)
            {
                X_rectLength = ((float)X_count / (X_count + O_count)) * rectangle.Width;
                O_rectLength = ((float)O_count / (X_count + O_count)) * rectangle.Width;
            }
            else
            {
                X_rectLength = 0;
                O_rectLength = 0;
            }

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The int casts truncate, so 1 X and 2 O give 166 + 333 pixels and leave one pixel of
            // the bar undrawn.
            spriteBatch.Draw(whiteBox, new Rectangle(rectangle.X, rectangle.Y, (int)X_rectLength, rectangle.Height), Color.White * 0.5f);
            spriteBatch.Draw(whiteBox, new Rectangle(rectangle.X + (int)X_rectLength, rectangle.Y, (int)O_rectLength, rectangle.Height), Color.Black * 0.5f);

            spriteBatch.DrawString(game.colorChoiseFont, "X " + game.level_Multi.stats.numOf_X.ToString(), new Vector2(rectangle.X, rectangle.Y - 8), Color.White);

            string oLabel; int oLabelWidth;

            oLabel = game.level_Multi.stats.numOf_O.ToString() + " O";
            oLabelWidth = (int)(game.colorChoiseFont.MeasureString(oLabel).X);


            // The O label is right-aligned by subtracting its measured width from the bar's right
            // edge; both labels sit 8 pixels above the bar.
            spriteBatch.DrawString(game.colorChoiseFont, oLabel, new Vector2(rectangle.X + rectangle.Width - oLabelWidth, rectangle.Y - 8), Color.White);
        }

        int player1sMen=0;
        int player2sMen=0;
        int player3sMen=0;
        int player4sMen=0;

    }
}
