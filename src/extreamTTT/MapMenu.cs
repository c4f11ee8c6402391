/*
 * Runs a 3x3 map-selection screen. Initialize must run first because it stores the game and sets
 * the grid rectangles, then LoadContent loads one texture per cell plus a white block. Update
 * fades the screen in over fadeSpeed frames and moves the highlighted cell with wrap-around. B or
 * Back leads to the main menu and A leads to the sound menu, each reached after a fade out. Draw
 * shows every map dimmed by the fade level and draws the highlighted map enlarged on a coloured
 * border.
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
    public class MapMenu
    {
        Game1 game;
        /// <summary>
        /// First index is the grid row (screen Y) and second is the column (screen X), matching the
        /// rectangles set in Initialize.
        /// </summary>
        Map[,] maps = new Map[3, 3];


        /// <summary>
        /// X holds the row index and Y holds the column index, both used to index maps[X, Y] in
        /// Draw.
        /// </summary>
        public Vector2 highLightedMap = Vector2.Zero;

        private TransitionState transState;
        /// <summary>
        /// Counts frames from 0 up to fadeSpeed while fading in and back down to 0 while fading
        /// out; fadeLevel is derived from it.
        /// </summary>
        private int trasitionCounter;
        private float fadeLevel;
        private float fadeSpeed;
        private GameState selectedGameState;

        private Texture2D whiteBox;

        public void Initialize(Game1 g)
        {
            game = g;

            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;

            fadeLevel = 0;
            // Length of each fade in frames; being a float, it also makes trasitionCounter /
            // fadeSpeed a fractional division.
            fadeSpeed = 30;

            selectedGameState = GameState.NA;

            highLightedMap = new Vector2(0, 0);

            // Cells are 300x200, placed 450 pixels apart horizontally and 220 apart vertically,
            // starting at (20, 20).
            maps[0, 0].rectangle = new Rectangle(20, 20, 300, 200);
            maps[0, 1].rectangle = new Rectangle(470, 20, 300, 200);
            maps[0, 2].rectangle = new Rectangle(920, 20, 300, 200);

            maps[1, 0].rectangle = new Rectangle(20, 240, 300, 200);
            maps[1, 1].rectangle = new Rectangle(470, 240, 300, 200);
            maps[1, 2].rectangle = new Rectangle(920, 240, 300, 200);
            
            maps[2, 0].rectangle = new Rectangle(20, 460, 300, 200);
            maps[2, 1].rectangle = new Rectangle(470, 460, 300, 200);
            maps[2, 2].rectangle = new Rectangle(920, 460, 300, 200);

        }

        public void LoadContent()
        {
            maps[0, 0].image = game.Content.Load<Texture2D>("images/maps/map1");
            maps[0, 1].image = game.Content.Load<Texture2D>("images/maps/map2");
            maps[0, 2].image = game.Content.Load<Texture2D>("images/maps/map3");

            maps[1, 0].image = game.Content.Load<Texture2D>("images/maps/map4");
            maps[1, 1].image = game.Content.Load<Texture2D>("images/maps/map5");
            maps[1, 2].image = game.Content.Load<Texture2D>("images/maps/map6");
            
            maps[2, 0].image = game.Content.Load<Texture2D>("images/maps/map7");
            maps[2, 1].image = game.Content.Load<Texture2D>("images/maps/map8");
            maps[2, 2].image = game.Content.Load<Texture2D>("images/maps/map9");

            // Stretched over a rectangle and tinted to draw the border behind the highlighted map.
            whiteBox = game.Content.Load<Texture2D>("images/blankWhiteBlock");

        }

        public void UnloadContent()
        {

        }
        public void Update()
        {
            //fading in at the very start
            if (transState == TransitionState.fadeingIn)
            {
                // With fadeSpeed 30, frame 15 gives fadeLevel 15/30 = 0.5. After frame 30 the
                // state becomes notTransistioning with full brightness.
                if (trasitionCounter < fadeSpeed)
                {
                    trasitionCounter++;
                    fadeLevel = trasitionCounter / fadeSpeed;
                }
                else
                {
                    transState = TransitionState.notTransistioning;
                    fadeLevel = 1;
                }
            }

            if (transState == TransitionState.fadeingOut)
            {
                // If A is reported down during fade out, the chosen state is applied at once
                // instead of waiting for the counter to reach 0.
                if (game.IsButtonDown(Buttons.A))
                {
                    game.gameState = selectedGameState;
                    transState = TransitionState.fadeingIn;

                }

                if (trasitionCounter > 0)
                {
                    trasitionCounter--;
                    fadeLevel = trasitionCounter / fadeSpeed;
                }
                else
                {
                    // On reaching 0 the game switches state, and transState is set back to
                    // fadeingIn, starting from counter 0, for the next time this menu is shown.
                    game.gameState = selectedGameState;
                    transState = TransitionState.fadeingIn;

                }
            }

            else if (transState == TransitionState.notTransistioning || transState == TransitionState.fadeingIn)
            {
                // Input is accepted during the fade in as well as once it is done, so a choice can
                // start the fade out from partway through.
                if (game.IsButtonDown(Buttons.Back) || game.IsButtonDown(Buttons.B))
                {
                    game.click1.Play(game.soundVolume, 0, 0);

                    transState = TransitionState.fadeingOut;
                    selectedGameState = GameState.mainMenu;

                    game.screenTransistion.Play(game.soundVolume * .3f, 0, 0);
                }

                if (game.IsButtonDown(Buttons.A))
                {
                    game.click1.Play(game.soundVolume, 0, 0);

                    transState = TransitionState.fadeingOut;
                    selectedGameState = GameState.soundMenu;

                    game.screenTransistion.Play(game.soundVolume * .3f, 0, 0);
                }
                // Left and right change the column (Y) and wrap, so moving left from column 0 goes
                // to 2 and moving right from 2 goes to 0.
                if (game.MenuSelect_LEFT())
                {
                    game.click1.Play(game.soundVolume, 0, 0);
                    highLightedMap.Y--;

                    if (highLightedMap.Y < 0)
                    {
                        highLightedMap.Y = 2;
                    }
                }
                if (game.MenuSelect_RIGHT())
                {
                    game.click1.Play(game.soundVolume, 0, 0);

                    if (highLightedMap.Y == 2)
                    {
                        highLightedMap.Y = 0;
                    }
                    else
                    {
                        highLightedMap.Y++;
                    }
                }
                // Up and down change the row (X) with the same wrap-around between 0 and 2.
                if (game.MenuSelect_UP())
                {
                    game.click1.Play(game.soundVolume, 0, 0);

                    highLightedMap.X--;

                    if (highLightedMap.X < 0)
                    {
                        highLightedMap.X = 2;
                    }
                }
                if (game.MenuSelect_DOWN())
                {
                    game.click1.Play(game.soundVolume, 0, 0);

                    if (highLightedMap.X == 2)
                    {
                        highLightedMap.X = 0;
                    }
                    else
                    {
                        highLightedMap.X++;
                    }
                }

            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            #region draw maps
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    // Every cell, the highlighted one included, is drawn grey and scaled by
                    // fadeLevel, so the grid is black at fadeLevel 0 and grey at 1.
                    spriteBatch.Draw(maps[row, col].image, maps[row, col].rectangle, null, Color.Gray * fadeLevel, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                }
            }
            #endregion

            // The highlight grows the cell by 10 pixels on each side (300x200 becomes 320x220),
            // and the border is 5 pixels wider again (330x230).
            Rectangle rec = maps[(int)highLightedMap.X, (int)highLightedMap.Y].rectangle;
            Rectangle recBig = new Rectangle(rec.X - 10, rec.Y - 10, rec.Width+20, rec.Height+20);
            Rectangle recBorder = new Rectangle(recBig.X - 5, recBig.Y - 5, recBig.Width + 10, recBig.Height + 10);
            // The border is drawn before the enlarged image so the image covers its centre and
            // only a 5-pixel frame shows; neither uses fadeLevel.
            spriteBatch.Draw(whiteBox, recBorder, null, game.unselectedWordColor, 0, new Vector2(0, 0), SpriteEffects.None, 0);
            spriteBatch.Draw(maps[(int)highLightedMap.X, (int)highLightedMap.Y].image, recBig, null, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

        }
    }

   


}
