/*
 * Runs the campaign map screen: a 3x3 grid of map tiles, each with its own highest unlocked level,
 * plus a second mode where one of eight levels is picked for the highlighted map. Initialize sets
 * the state and tile rectangles and has to run before LoadContent, which reads game and fills the
 * same Map slots with textures. Update and Draw then share highLightedMap, selectedLevel,
 * LevelSelecting and fadeLevel every frame. Update drives a fade-in, input, fade-out cycle and
 * hands control on by writing game.gameState when the fade-out ends. openNextLevel raises the
 * highlighted map's unlock count and saves it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace extreamTTT
{
    public class CampaignMapMenu
    {
        Game1 game;
        Map[,] maps = new Map[3, 3];
        /// <summary>
        /// X holds the row index and Y the column index into maps and openLevel, so Up/Down change
        /// X and Left/Right change Y.
        /// </summary>
        public Vector2 highLightedMap;
        /// <summary>
        /// Highest unlocked level per map, kept from 1 to 8. Level n of a map is playable when this
        /// value is at least n.
        /// </summary>
        public int[,] openLevel = new int[3, 3];
        /// <summary>
        /// Level 1 to 8 picked in level-select mode. It is shared by all maps and is not reset when
        /// the highlight moves to another map.
        /// </summary>
        public int selectedLevel;
        TransitionState transState;
        /// <summary>
        /// Counts update frames from 0 up to fadeSpeed while fading in and back down while fading
        /// out. fadeLevel is this value divided by fadeSpeed.
        /// </summary>
        int trasitionCounter;
        float fadeLevel;
        float fadeSpeed;
        /// <summary>
        /// Target state written to game.gameState once the fade-out finishes or is skipped.
        /// </summary>
        GameState selectedGameState;
        Texture2D whiteBox;
        public int level;
        /// <summary>
        /// True while the eight-level row is shown. In that mode Left/Right pick a level instead of
        /// moving between maps.
        /// </summary>
        bool LevelSelecting;


        /// <summary>
        /// Resets navigation and fade state and unlocks only level 1 on every map. Any progress
        /// held in openLevel before this call is overwritten with 1s.
        /// </summary>
        public void Initialize(Game1 g)
        {
            

            game = g;            

            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;
            fadeLevel = 0;
            fadeSpeed = 30;
            selectedGameState = GameState.NA;
            highLightedMap = new Vector2(0, 0);
            level = 0;
            LevelSelecting = false;
            selectedLevel = 1;


            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    openLevel[i, j] = 1;
                }
            }

            // Fields are written straight into the array slots with no Map instance created, which
            // relies on Map being a value type. Rows start at y 20, 240 and 460 and columns at x
            // 20, 470 and 920, with each tile 300x200. That leaves gaps of 150 px across and 20 px
            // down.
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
        /// <summary>
        /// Uses game.Content, so Initialize must already have stored game.
        /// </summary>
        public void LoadContent()
        {
            maps[0, 0].image = game.Content.Load<Texture2D>("images/maps/campaign/map1");
            maps[0, 1].image = game.Content.Load<Texture2D>("images/maps/campaign/map2");
            maps[0, 2].image = game.Content.Load<Texture2D>("images/maps/campaign/map3");

            maps[1, 0].image = game.Content.Load<Texture2D>("images/maps/campaign/map4");
            maps[1, 1].image = game.Content.Load<Texture2D>("images/maps/campaign/map5");
            maps[1, 2].image = game.Content.Load<Texture2D>("images/maps/campaign/map6");

            maps[2, 0].image = game.Content.Load<Texture2D>("images/maps/campaign/map7");
            maps[2, 1].image = game.Content.Load<Texture2D>("images/maps/campaign/map8");
            maps[2, 2].image = game.Content.Load<Texture2D>("images/maps/campaign/map9");

            whiteBox = game.Content.Load<Texture2D>("images/blankWhiteBlock");
        }
        public void UnloadContent() { }
        public void Update()
        {
            //transitions if fading in
            if (transState == TransitionState.fadeingIn)
            {
                // fadeSpeed is a float, so the division is floating point. With 30 frames, a
                // counter of 15 gives a fadeLevel of 0.5.
                if (trasitionCounter < fadeSpeed)
                {
                    trasitionCounter++;
                    fadeLevel = trasitionCounter / fadeSpeed;
                }
                else
                {
                    // Sets fadeLevel to exactly 1 once the counter reaches fadeSpeed.
                    transState = TransitionState.notTransistioning;
                    fadeLevel = 1;
                }
            }
            //transitions if fading out
            if (transState == TransitionState.fadeingOut)
            {
                // Pressing A during the fade-out jumps straight to the target state.
                // trasitionCounter is left at its current count, so the following fade-in starts
                // from that count rather than from 0.
                if (game.IsButtonDown(Buttons.A))
                {
                    game.gameState = selectedGameState;
                    transState = TransitionState.fadeingIn;
                }
                // This check still runs in the same frame after an A skip, so the counter steps
                // down once more, or, at 0, the target is written again.
                if (trasitionCounter > 0)
                {
                    trasitionCounter--;
                    fadeLevel = trasitionCounter / fadeSpeed;
                }
                else
                {
                    // At zero the screen is fully faded. Control passes to selectedGameState, and
                    // this menu is left set to fade in the next time it is updated.
                    game.gameState = selectedGameState;
                    transState = TransitionState.fadeingIn;
                }
            }
            else if (transState == TransitionState.notTransistioning || transState == TransitionState.fadeingIn)
            {                
                if(LevelSelecting)
                {
                    //deselect level
                    if (game.IsButtonDown(Buttons.Back) || game.IsButtonDown(Buttons.B))
                    {
                        game.click1.Play(game.soundVolume, 0, 0);
                        LevelSelecting = false;
                    }
                    //Select level
                    if (game.IsButtonDown(Buttons.A))
                    {
                        // Plays the level only if the map's unlock count reaches the chosen level.
                        // With openLevel 3, levels 1 to 3 start the fade-out, while level 4 plays
                        // sadClick and nothing else changes.
                        if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] >= selectedLevel)
                        {
                            
                            transState = TransitionState.fadeingOut;
                            // Moves on to GameState.soundMenu. highLightedMap and selectedLevel
                            // are left unchanged, so openNextLevel can later read which map and
                            // level were chosen.
                            selectedGameState = GameState.soundMenu;
                            game.screenTransistion.Play(game.soundVolume * 0.3f, 0, 0);
                            game.click1.Play(game.soundVolume, 0, 0);
                            LevelSelecting = false;
                        }
                        else
                        {
                            game.sadClick.Play(game.soundVolume, 0, 0);
                        }
                    }
                    //makes the selected level go down one
                    if (game.MenuSelect_LEFT())
                    {
                        
                        game.click1.Play(game.soundVolume, 0, 0);
                        selectedLevel--;
                        // Wraps in both directions: Left from 1 gives 8, and Right from 8 gives 1.
                        if (selectedLevel < 1)
                        {
                            selectedLevel = 8;
                        }
                    }
                    //makes the selected level go up one
                    if (game.MenuSelect_RIGHT())
                    {
                        
                        game.click1.Play(game.soundVolume, 0, 0);
                        selectedLevel++;
                        if (selectedLevel > 8)
                        {
                            selectedLevel = 1;
                        }

                    }
                }
                
                else
                {
                    //Cancel
                    if (game.IsButtonDown(Buttons.Back) || game.IsButtonDown(Buttons.B))
                    {
                        game.click1.Play(game.soundVolume, 0, 0);
                        // Backing out of map browsing fades out to the main menu. It does not
                        // leave level-select mode, because this branch only runs while browsing.
                        transState = TransitionState.fadeingOut;
                        selectedGameState = GameState.mainMenu;
                        game.screenTransistion.Play(game.soundVolume * 0.3f, 0, 0);

                    }
                    //select level
                    if (game.IsButtonDown(Buttons.A))
                    {
                        game.click1.Play(game.soundVolume, 0, 0);
                        // A only switches mode here. The level is chosen by a later A press
                        // handled in the level-select branch.
                        LevelSelecting = true;

                    }
                    //Left
                    if (game.MenuSelect_LEFT())
                    {
                        game.click1.Play(game.soundVolume, 0, 0);
                        // Left/Right move along a row by changing the column index Y, wrapping
                        // within 0 to 2.
                        highLightedMap.Y--;
                        if (highLightedMap.Y < 0)
                        {
                            highLightedMap.Y = 2;
                        }
                    }
                    //Right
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
                    //Up
                    if (game.MenuSelect_UP())
                    {
                        game.click1.Play(game.soundVolume, 0, 0);
                        // Up/Down move between rows by changing the row index X, wrapping within 0
                        // to 2. For example, Up from row 0 goes to row 2.
                        highLightedMap.X--;
                        if (highLightedMap.X < 0)
                        {
                            highLightedMap.X = 2;
                        }
                    }
                    //Down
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
        }
        /// <summary>
        /// Draws in layers: every tile faded by fadeLevel, then the enlarged highlighted tile on
        /// top, then, in level-select mode, the row of eight level digits.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    //setMap image
                    spriteBatch.Draw(maps[i, j].image, maps[i, j].rectangle, null, Color.White * fadeLevel, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    //draws level of map
                    string text = openLevel[i, j].ToString();
                    Vector2 levelPosition = new Vector2(0, 0);
                    // Centres the unlock count in the tile. It uses the size of maps[1, 1], which
                    // matches every tile at 300x200. A tile at x 470 with text 20 px wide gives
                    // 470 + 150 - 10 = 610.
                    levelPosition.X = maps[i, j].rectangle.X + maps[1, 1].rectangle.Width / 2 - game.menuFont.MeasureString(text).X / 2;
                    levelPosition.Y = maps[i, j].rectangle.Y + maps[1, 1].rectangle.Height / 2 - game.menuFont.MeasureString(text).Y / 2;

                    spriteBatch.DrawString(game.menuFont, text, levelPosition, Color.White * fadeLevel);
                }
            }

            //Highlighted portion of the map.
            Rectangle hMap = maps[(int)highLightedMap.X, (int)highLightedMap.Y].rectangle;

            // Grows the highlighted tile by 10 px on each side, so 300x200 becomes 320x220. The
            // border box grows 5 px further to 330x230, leaving a 5 px frame around the image.
            Rectangle highLightedRectangle = new Rectangle(hMap.X - 10, hMap.Y - 10, hMap.Width + 20, hMap.Height + 20);
            //white bars around LevelSelectMAP
            Rectangle hRectangle = new Rectangle(highLightedRectangle.X - 5, highLightedRectangle.Y - 5, highLightedRectangle.Width + 10, highLightedRectangle.Height + 10);
            // The frame is white while a level is being chosen and game.unselectedWordColor while
            // browsing. In both cases it ignores fadeLevel.
            if (LevelSelecting)
                spriteBatch.Draw(whiteBox, hRectangle, null, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
            if(!LevelSelecting)
                spriteBatch.Draw(whiteBox, hRectangle, null, game.unselectedWordColor, 0, new Vector2(0, 0), SpriteEffects.None, 0);

            // Drawn after the grid so it covers the original tile. The enlarged image and its
            // number use plain Color.White, not multiplied by fadeLevel.
            spriteBatch.Draw(maps[(int)highLightedMap.X, (int)highLightedMap.Y].image, highLightedRectangle, null, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

            string text2 = openLevel[(int)highLightedMap.X, (int)highLightedMap.Y].ToString();

            Vector2 highLightedMapLevel = new Vector2(0, 0);

            // Uses the unenlarged tile rectangle, which has the same centre as the enlarged one,
            // so the number lands in the middle of the enlarged image.
            highLightedMapLevel.X = maps[(int)highLightedMap.X, (int)highLightedMap.Y].rectangle.X + maps[1, 1].rectangle.Width / 2 - game.menuFont.MeasureString(text2).X / 2;
            highLightedMapLevel.Y = maps[(int)highLightedMap.X, (int)highLightedMap.Y].rectangle.Y + maps[1, 1].rectangle.Height / 2 - game.menuFont.MeasureString(text2).Y / 2;

            spriteBatch.DrawString(game.menuFont, text2, highLightedMapLevel, Color.White);



            //Level Selecting
            if (LevelSelecting)
            {

                // Centres the row by the width of "12345678" in countDownFont, while the digits
                // themselves are drawn in bigXO_Font. Each digit's x offset is the countDownFont
                // width of the digits before it.
                int sX = (int)(game.graphics.PreferredBackBufferWidth / 2 - game.countDownFont.MeasureString("12345678").X / 2);
                int sY = 660;
                float opacity = 1;
                float offsetOpacity = 0.2f;

                // opacity starts at 1 and drops to 0.2 at the first digit above the map's unlock
                // count, then stays there for the rest of the row. With openLevel 3, digits 4 to 8
                // are dimmed. Digit 1 is drawn without the opacity factor.
                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 1)
                    opacity = offsetOpacity;
                // The selected digit is white and the others use game.unselectedWordColor, all
                // multiplied by fadeLevel.
                if (selectedLevel == 1)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "1", new Vector2(sX, sY), Color.White * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "1", new Vector2(sX, sY), game.unselectedWordColor * fadeLevel);
                }


                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 2)
                    opacity = offsetOpacity;
                if (selectedLevel == 2)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "2", new Vector2(sX + game.countDownFont.MeasureString("1").X, sY), Color.White * opacity * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "2", new Vector2(sX + game.countDownFont.MeasureString("1").X, sY), game.unselectedWordColor * opacity * fadeLevel);
                }


                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 3)
                    opacity = offsetOpacity;
                if (selectedLevel == 3)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "3", new Vector2(sX + game.countDownFont.MeasureString("12").X, sY), Color.White * opacity * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "3", new Vector2(sX + game.countDownFont.MeasureString("12").X, sY), game.unselectedWordColor * opacity * fadeLevel);
                }


                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 4)
                    opacity = offsetOpacity;
                if (selectedLevel == 4)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "4", new Vector2(sX + game.countDownFont.MeasureString("123").X, sY), Color.White * opacity * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "4", new Vector2(sX + game.countDownFont.MeasureString("123").X, sY), game.unselectedWordColor * opacity * fadeLevel);
                }



                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 5)
                    opacity = offsetOpacity;
                if (selectedLevel == 5)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "5", new Vector2(sX + game.countDownFont.MeasureString("1234").X, sY), Color.White * opacity * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "5", new Vector2(sX + game.countDownFont.MeasureString("1234").X, sY), game.unselectedWordColor * opacity * fadeLevel);
                }


                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 6)
                    opacity = offsetOpacity;
                if (selectedLevel == 6)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "6", new Vector2(sX + game.countDownFont.MeasureString("12345").X, sY), Color.White * opacity * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "6", new Vector2(sX + game.countDownFont.MeasureString("12345").X, sY), game.unselectedWordColor * opacity * fadeLevel);
                }



                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 7)
                    opacity = offsetOpacity;
                if (selectedLevel == 7)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "7", new Vector2(sX + game.countDownFont.MeasureString("123456").X, sY), Color.White * opacity * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "7", new Vector2(sX + game.countDownFont.MeasureString("123456").X, sY), game.unselectedWordColor * opacity * fadeLevel);
                }




                if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] < 8)
                    opacity = offsetOpacity;
                if (selectedLevel == 8)
                {
                    spriteBatch.DrawString(game.bigXO_Font, "8", new Vector2(sX + game.countDownFont.MeasureString("1234567").X, sY), Color.White * opacity * fadeLevel);
                }
                else
                {
                    spriteBatch.DrawString(game.bigXO_Font, "8", new Vector2(sX + game.countDownFont.MeasureString("1234567").X, sY), game.unselectedWordColor * opacity * fadeLevel);
                }


                

            }
        }

        public void openNextLevel()
        {

            // Unlocks one more level on the highlighted map only when the chosen level is that
            // map's newest one. openLevel 3 with selectedLevel 3 becomes 4 and is saved, while
            // replaying level 2 changes nothing.
            if (openLevel[(int)highLightedMap.X, (int)highLightedMap.Y] == selectedLevel && selectedLevel < 8)
            {
                // Level 8 is the last of a map, so winning it opens nothing more.
                openLevel[(int)highLightedMap.X, (int)highLightedMap.Y]++;
                // Saving happens only when the count actually changed.
                game.SaveLevels();
            }
        }



    }
}
