/*
 * Runs a three-entry sound choice screen that fades in, takes controller input and fades out into
 * another game state. Update steps a fade counter on each call and turns it into the fadeLevel
 * that Draw uses. Once a fade-out ends, Update writes the chosen state into the game and rearms
 * the fade-in for the next visit. Input is read while fading in or idle but ignored during a
 * fade-out, and choosing an entry stores a sound type on the game before moving to versisMenu.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using X2DPE.Helpers;

namespace extreamTTT
{
    public class SoundMenu
    {

        Game1 game;

        List<string> mainMenuList;

        /// <summary>
        /// One-based index of the highlighted entry, matching the count values Draw compares
        /// against; wrap-around in Update keeps it within 1 to 3.
        /// </summary>
        int highlightedItem = 1;

        TransitionState transState;
        int trasitionCounter;
        float fadeLevel;
        float fadeSpeed;

        GameState selectedGameState;

        public void Initialize(Game1 g)
        {
            game = g;

            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;
            fadeLevel = 0;
            // A full fade lasts this many Update calls: fadeLevel climbs by 1/30 per call while
            // fading in, about 0.033 after the first call, and reaches 1 after 30.
            fadeSpeed = 30;

            selectedGameState = GameState.NA;

            mainMenuList = new List<string>();
            mainMenuList.Add("Voices");              //1
            mainMenuList.Add("Piano");               //2
            mainMenuList.Add("Drums"); //3
        }

        public void LoadContent()
        {

        }

        public void UnloadContent()
        {

        }

        public void Update()
        {
            #region fade in/out
            // If the fade-in finishes on this call, the state becomes notTransistioning, and the
            // input block below still runs in the same call.
            if (transState == TransitionState.fadeingIn)
            {

                if (trasitionCounter < fadeSpeed)
                {
                    trasitionCounter++;
                    fadeLevel = (float)trasitionCounter / fadeSpeed;
                }
                else
                {
                    transState = TransitionState.notTransistioning;
                    fadeLevel = 1;

                }
            }

            // Counts down from wherever the counter stands, so a fade-out started partway through
            // a fade-in takes fewer than 30 calls. At zero the game switches state and this screen
            // goes back to fading in, with the counter already at 0, where the fade-in starts.
            if (transState == TransitionState.fadeingOut)
            {

                if (trasitionCounter > 0)
                {
                    trasitionCounter--;
                    fadeLevel = (float)trasitionCounter / fadeSpeed;
                }
                else
                {
                    game.gameState = selectedGameState;
                    transState = TransitionState.fadeingIn;
                }
            }
            #endregion

            #region controls Menu
            else if (transState == TransitionState.notTransistioning || transState == TransitionState.fadeingIn)
            {

                #region Select option
                // The else above belongs to the fade-out check, so input is handled on any call
                // that is not fading out. Back or B returns to the campaign map menu or the
                // ordinary map menu, depending on campaignMode.
                if (game.IsButtonDown(Buttons.Back) || game.IsButtonDown(Buttons.B))
                {
                    //play "select" sound
                    game.click1.Play(game.soundVolume, 0.0f, 0.0f);

                    if (game.campaignMode)
                        selectedGameState = GameState.campaignMapMenu;
                    else
                        selectedGameState = GameState.mapMenu;

                    transState = TransitionState.fadeingOut;
                    game.screenTransistion.Play(game.soundVolume * 0.3f, 0.0f, 0.0f);
                }

                // Checked after Back, so if both are pressed on one call, the state chosen here
                // overwrites the one set above.
                if (game.IsButtonDown(Buttons.A) || game.IsButtonDown(Buttons.Start))
                {
                    //play "select" sound
                    game.click1.Play(game.soundVolume, 0.0f, 0.0f);

                    // Every item leads to versisMenu and sets its sound type, and only Voices also
                    // calls FadeIn on it.
                    switch (highlightedItem)
                    {
                        case 1:
                            game.soundType = SoundType.voices;
                            selectedGameState = GameState.versisMenu;
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * 0.3f, 0.0f, 0.0f);
                            game.versisMenu.FadeIn();
                            break;

                        case 2:
                            game.soundType = SoundType.piano;
                            selectedGameState = GameState.versisMenu;
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * 0.3f, 0.0f, 0.0f);
                            break;

                        case 3:
                            game.soundType = SoundType.drums;
                            selectedGameState = GameState.versisMenu;
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * 0.3f, 0.0f, 0.0f);
                            break;
                    }
                }

                #endregion
                // Up from the first entry wraps to the third, and down from the third wraps to the
                // first; for example, two Up presses from 1 give 3, then 2.
                if (game.MenuSelect_UP())
                {
                    //play "menu" sound
                    game.click2.Play(game.soundVolume, 0.0f, 0.0f);

                    if (highlightedItem == 1)
                        highlightedItem = 3;
                    else
                        highlightedItem--;
                }

                if (game.MenuSelect_DOWN())
                {
                    //play "menu" sound
                    game.click2.Play(game.soundVolume, 0.0f, 0.0f);

                    if (highlightedItem == 3)
                        highlightedItem = 1;
                    else
                        highlightedItem++;
                }
            }
            #endregion
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Entries sit 80 pixels apart below a base of 100, so the rows land at y = 180, 260
            // and 340 for count 1, 2 and 3.
            int offset = 80;
            int count = 1;
            int y = 100;

            #region draw title(s)
            string titleMsg = "Voices";
            // Each title is centred by subtracting half its measured width from the middle of the
            // preferred back buffer width.
            Vector2 textPos = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(titleMsg).X / 2, offset * count + y);
            // A shadow copy is drawn 3 pixels right and down in the unselected color scaled by
            // fadeLevel. Only the highlighted entry gets a white copy on top, and that copy is not
            // scaled, so it stays at full opacity during fades.
            spriteBatch.DrawString(game.menuFont, titleMsg, new Vector2(textPos.X + 3, textPos.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == count)
            {
                spriteBatch.DrawString(game.menuFont, titleMsg, textPos, Color.White);
            }
            count++;

            titleMsg = "Piano";
            textPos = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(titleMsg).X / 2, offset * count + y);
            spriteBatch.DrawString(game.menuFont, titleMsg, new Vector2(textPos.X + 3, textPos.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == count)
            {
                spriteBatch.DrawString(game.menuFont, titleMsg, textPos, Color.White);
            }

            count++;

            titleMsg = "Drums";
            textPos = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(titleMsg).X / 2, offset * count + y);
            spriteBatch.DrawString(game.menuFont, titleMsg, new Vector2(textPos.X + 3, textPos.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == count)
            {
                spriteBatch.DrawString(game.menuFont, titleMsg, textPos, Color.White);
            }

            count++;
            #endregion

        }
    }
}
