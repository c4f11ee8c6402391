/*
 * Runs the options screen: four stacked items for sound volume, music volume, screen size and
 * Back. Up/Down choose an item, and A/Right or B/Left change it. Update uses a fade-in, input,
 * fade-out cycle and writes returnTo into game.gameState once the fade-out reaches zero. The
 * settings live on game, so each change is made there directly, and game.SaveOptions is called
 * only when item 4 is activated. Draw reads the same game values and highlightedItem to render the
 * list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace extreamTTT
{
    public class OptionsMenu
    {
        /*
         *1 = Sound Volume
         *2 = Music Volume
         *3 = Screen Size
         *4 = Back
         */
        int highlightedItem = 1;
        Game1 game;
        TransitionState transState;
        int trasitionCounter;
        float fadeLevel;
        float fadeSpeed;
        /// <summary>
        /// Where the fade-out hands control. Initialize sets it to GameState.NA, which is what
        /// game.gameState receives if nothing assigns it before the fade-out ends.
        /// </summary>
        public GameState returnTo;
        /// <summary>
        /// Resets only the fade state and returnTo. highlightedItem keeps its last value across
        /// calls.
        /// </summary>
        public void Initialize(Game1 g)
        {
            game = g;
            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;
            fadeLevel = 0;
            fadeSpeed = 30;
            returnTo = GameState.NA;
            
        }
        public void LoadContent()
        {
            
        }
        public void UnloadContent()
        {

        }
        public void Update()
        {
            if (transState == TransitionState.fadeingIn)
            {
                if (trasitionCounter < fadeSpeed)
                {
                    trasitionCounter++;
                    // fadeSpeed is a float, so 15 of 30 frames gives 0.5 rather than integer 0.
                    fadeLevel = trasitionCounter / fadeSpeed;
                }
                else
                {
                    transState = TransitionState.notTransistioning;
                    // Sets fadeLevel to exactly 1 once the counter reaches fadeSpeed.
                    fadeLevel = 1;
                }
            }
            //transitions if fading out
            if (transState == TransitionState.fadeingOut)
            {
                if (trasitionCounter > 0)
                {
                    trasitionCounter--;
                    fadeLevel = trasitionCounter / fadeSpeed;
                }
                else
                {
                    // At zero the screen is fully faded. Control goes to returnTo, and this menu
                    // is left set to fade in the next time it is shown.
                    game.gameState = returnTo;
                    transState = TransitionState.fadeingIn;
                }
            }
            else if (transState == TransitionState.notTransistioning || transState == TransitionState.fadeingIn)
            {
                // The Back button starts the fade-out without calling game.SaveOptions, unlike
                // activating item 4.
                if (game.IsButtonDown(Buttons.Back))
                {
                    game.click1.Play(game.soundVolume, 0, 0);
                    transState = TransitionState.fadeingOut;
                    game.screenTransistion.Play(game.soundVolume * 0.3f, 0, 0);
                }
                // A and Right both raise the highlighted setting, while B and Left, handled below,
                // both lower it. Both checks can fire in the same update.
                if (game.IsButtonDown(Buttons.A) || game.MenuSelect_RIGHT())
                {
                    switch (highlightedItem)
                    {
                        
                        case 1:
                            // Steps by 0.01 and clamps at 1. A press that reaches or passes 1
                            // plays click1 and then sadClick in the same update, and later presses
                            // play only sadClick.
                            if (game.soundVolume < 1)
                            {
                                game.click1.Play(game.soundVolume, 0, 0);
                                game.soundVolume += 0.01f;
                            }
                            if (game.soundVolume >= 1)
                            {
                                game.soundVolume = 1;
                                game.sadClick.Play(game.soundVolume, 0, 0);
                            }
                            break;
                        case 2:
                            if (game.musicVolume < 1)
                            {
                                // Feedback sounds for this item are played at musicVolume, not
                                // soundVolume.
                                game.click1.Play(game.musicVolume, 0, 0);
                                game.musicVolume += 0.01f;
                            }
                            if (game.musicVolume >= 1)
                            {
                                game.musicVolume = 1;
                                game.sadClick.Play(game.musicVolume, 0, 0);
                            }
                            break;
                        case 3:
                            
                            // Whole steps with an upper limit of 100. The matching lower limit of
                            // -100 is in the decrease branch.
                            if (game.screenSize < 100)
                            {
                                
                                
                                game.screenSize++;                                
                                game.click1.Play(game.soundVolume, 0, 0);
                            }
                            if (game.screenSize >= 100)
                            {
                                game.screenSize = 100;
                                game.sadClick.Play(game.soundVolume, 0, 0);
                                
                            }
                            break;
						// Activating Back with A or Right saves the options and starts the
						// fade-out to returnTo.
						case 4:
                            game.click1.Play(game.soundVolume, 0, 0);
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * 0.3f, 0, 0);
                            game.SaveOptions();
                            break;
                    }
                }

                if (game.IsButtonDown(Buttons.B) || game.MenuSelect_LEFT())
                {
                    switch (highlightedItem)
                    {

                        case 1:
                            // Lowers the volume only while it is above 0.01, so it stays above 0.
                            // From 0.015, one press gives 0.005, after which presses play
                            // sadClick.
                            if (game.soundVolume > 0.01f)
                            {
                                game.soundVolume -= 0.01f;
                                game.click1.Play(game.soundVolume, 0, 0);
                            }
                            else
                                game.sadClick.Play(game.soundVolume, 0, 0);
                            break;
                        case 2:
                            if (game.musicVolume > 0.01f)
                            {
                                game.musicVolume -= 0.01f;
                                game.click1.Play(game.musicVolume, 0, 0);
                            }
                            else
                                game.sadClick.Play(game.musicVolume, 0, 0);
                            break;
                        case 3:
                            
                            // Stops at -100, because a decrement happens only from above -100.
                            if (game.screenSize > -100)
                            {
                                
                                game.screenSize--; 
                                game.click1.Play(game.soundVolume, 0, 0);
                            }
                            else
                                game.sadClick.Play(game.soundVolume, 0, 0);
                            break;
                        case 4:
                            // Activating Back with B or Left behaves the same as with A or Right,
                            // saving before the fade-out.
                            game.click1.Play(game.soundVolume, 0, 0);
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * 0.3f, 0, 0);
                            game.SaveOptions();
                            break;
                    }
                }

                // Up and Down wrap through items 1 to 4, so Up from 1 gives 4. They use click2
                // rather than click1.
                if (game.MenuSelect_UP())
                {
                    game.click2.Play(game.soundVolume, 0, 0);
                    if (highlightedItem == 1)
                        highlightedItem = 4;
                    else
                        highlightedItem--;
                }
                if (game.MenuSelect_DOWN())
                {
                    game.click2.Play(game.soundVolume, 0, 0);
                    if (highlightedItem == 4)
                        highlightedItem = 1;
                    else
                        highlightedItem++;
                }
                
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Rows sit at y = 80 * counter + 100, so items 1 to 4 are drawn at 180, 260, 340 and
            // 420, each centred on the preferred back-buffer width.
            int i = 80;
            int counter = 1;
            int heightOffset = 100;
            string text;
            Vector2 stringPosition;
        //Sound Volume
            text = "Sound Effects Volume = " + (int)(game.soundVolume * 100);
            stringPosition = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(text).X / 2, i * counter + heightOffset);
            // Every item is first drawn 3 px down and right in game.unselectedWordColor faded by
            // fadeLevel. The highlighted item is then drawn again at the unshifted position in
            // white, without fadeLevel.
            spriteBatch.DrawString(game.menuFont, text, new Vector2(stringPosition.X + 3, stringPosition.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, text, stringPosition, Color.White);
            }
            counter++;

        //Music Volume
            text = "Music Volume = " + (int)(game.musicVolume * 100);
            stringPosition = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(text).X / 2, i * counter + heightOffset);
            spriteBatch.DrawString(game.menuFont, text, new Vector2(stringPosition.X + 3, stringPosition.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, text, stringPosition, Color.White);
            }
            counter++;

            //Screen Size
            text = "Screen Size: "+ (int)game.screenSize;
            // Re-centres per item because each text has its own measured width.
            stringPosition = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(text).X / 2, i * counter + heightOffset);
            spriteBatch.DrawString(game.menuFont, text, new Vector2(stringPosition.X + 3, stringPosition.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, text, stringPosition, Color.White);
            }
            counter++;

            //Back
            text = "Back ";
            stringPosition = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(text).X / 2, i * counter + heightOffset);
            spriteBatch.DrawString(game.menuFont, text, new Vector2(stringPosition.X + 3, stringPosition.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, text, stringPosition, Color.White);
            }
            counter++;
            

           
            
        }
    }
}
