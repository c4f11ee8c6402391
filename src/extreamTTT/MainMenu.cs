/*
 * Runs the main menu screen. Each Update rebuilds the item list for trial or full mode and
 * advances the fade. It moves the 1-based highlight with wrap-around, and on an A press picks the
 * next GameState and prepares the four controllers. A finished fade-out, or a second A press while
 * fading out, writes the chosen state into game.gameState. In trial mode a BUY NOW entry sits at
 * position 4 and pushes Exit to 5, so the highlight numbering, the switch cases and the Draw rows
 * all follow that shift. Draw lays the items out in a centred column with a faded shadow and a
 * white highlight.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace extreamTTT
{
    public class MainMenu
    {
        Game1 game;

        List<string> mainMenuList;
        TransitionState transState;
        /// <summary>
        /// Matches the switch cases and Draw rows: 1..4 in full mode, 1..5 in trial mode.
        /// </summary>
        int highlightedItem = 1;

        /// <summary>
        /// trasitionCounter runs from 0 up to fadeSpeed during fade-in and back down during
        /// fade-out. fadeLevel is counter / fadeSpeed.
        /// </summary>
        int trasitionCounter;
        float fadeLevel;
        float fadeSpeed;
        GameState selectedGameState;

        public void Initialize(Game1 g)
        {
            game = g;

            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;
            fadeLevel = 0f;
            // A fade takes 30 frames each way.
            fadeSpeed = 30f;

            selectedGameState = GameState.NA;

            mainMenuList = new List<string>();

            mainMenuList.Add("Multi Player");
            mainMenuList.Add("Campain");
            mainMenuList.Add("Options");
            mainMenuList.Add("Exit");

        }

        public void LoadContent()
        {


        }
        public void UnloadContent()
        {

        }

        public void Update()
        {
            //Trial Stuff

            mainMenuList.Clear();

            // Rebuilt every frame, so a change in trial status shows up at once.
            if (Guide.IsTrialMode)
            {
                mainMenuList.Add("Multi Player");
                mainMenuList.Add("*Campain* LOCKED!");
                mainMenuList.Add("Options");
                mainMenuList.Add("BUY NOW!");
                mainMenuList.Add("Exit");
            }
            else
            {
                mainMenuList.Add("Multi Player");
                mainMenuList.Add("Campain");
                mainMenuList.Add("Options");
                mainMenuList.Add("Exit");
            }


            //transistions

            if (transState == TransitionState.fadeingIn)
            {
                // Example: counter 15 of 30 gives fadeLevel 0.5. At 30 the fade ends and fadeLevel
                // is pinned to 1.
                if (trasitionCounter < fadeSpeed)
                {
                    trasitionCounter++;
                    fadeLevel = trasitionCounter / fadeSpeed;
                }
                else
                {
                    transState = TransitionState.notTransistioning;
                    fadeLevel = 1f;
                }

            }
            // During fade-out, pressing A switches state at once and leaves the counter partway,
            // so the next fade-in starts from that value rather than 0. Resetting to fadeingIn
            // lets the menu fade in again when it is next shown.
            if (transState == TransitionState.fadeingOut)
            {
                if(game.IsButtonDown(Buttons.A))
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
                    game.gameState = selectedGameState;
                    transState = TransitionState.fadeingIn;
                }
            }

            else if(transState == TransitionState.notTransistioning || transState == TransitionState.fadeingIn)
            {
                if (game.IsButtonDown(Buttons.A))
                {
                    game.click1.Play(game.soundVolume, 0, 0);
                    

                    switch (highlightedItem)
                    {
                        // Versus mode gives each of the four controllers 10 cash.
                        case 1:
                            selectedGameState = GameState.mapMenu;
                            game.campaignMode = false;
                            game.versisMenu.controler1.setCash(10);
                            game.versisMenu.controler2.setCash(10);
                            game.versisMenu.controler3.setCash(10);
                            game.versisMenu.controler4.setCash(10);
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * .3f, 0f, 0f);
                            break;

                        // In trial mode item 2 is the locked campaign. An A press opens the
                        // marketplace for each pad whose A went from up to down since its previous
                        // state, and any exception from the guide is swallowed.
                        case 2:
                            if (Guide.IsTrialMode)
                            {
                                try
                                {
                                    if (GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.A) && game.prevPad1.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.One);
                                    if (GamePad.GetState(PlayerIndex.Two).IsButtonDown(Buttons.A) && game.prevPad2.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.Two);
                                    if (GamePad.GetState(PlayerIndex.Three).IsButtonDown(Buttons.A) && game.prevPad3.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.Three);
                                    if (GamePad.GetState(PlayerIndex.Four).IsButtonDown(Buttons.A) && game.prevPad4.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.Four);
                                }
                                catch (Exception e0)
                                {
                                    ;
                                }
                                
                            }
                            else
                            {
                                // Full campaign: abilities are cleared before cash is set to
                                // campaignGold, and genders are synced before the fade-out starts.
                                selectedGameState = GameState.campaignMapMenu;
                                game.campaignMode = true;
                                game.versisMenu.controler1.ZeroAllAbilitys();
                                game.versisMenu.controler2.ZeroAllAbilitys();
                                game.versisMenu.controler3.ZeroAllAbilitys();
                                game.versisMenu.controler4.ZeroAllAbilitys();
                                game.versisMenu.controler1.setCash(game.campaignGold);
                                game.versisMenu.controler2.setCash(game.campaignGold);
                                game.versisMenu.controler3.setCash(game.campaignGold);
                                game.versisMenu.controler4.setCash(game.campaignGold);
                                game.versisMenu.syncGenders();
                                transState = TransitionState.fadeingOut;
                                game.screenTransistion.Play(game.soundVolume * .3f, 0f, 0f);
                            }
                            break;
                        case 3:
                            selectedGameState = GameState.options;
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * .3f, 0f, 0f);
                            // Tells the options screen to come back here when it closes.
                            game.optionsMenu.returnTo = GameState.mainMenu;
                            break;
                        // Item 4 is BUY NOW in trial mode, which opens the marketplace as in item
                        // 2, and Exit otherwise.
                        case 4:
                            if (Guide.IsTrialMode)
                            {
                                
                                try
                                {
                                    if (GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.A) && game.prevPad1.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.One);
                                    if (GamePad.GetState(PlayerIndex.Two).IsButtonDown(Buttons.A) && game.prevPad2.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.Two);
                                    if (GamePad.GetState(PlayerIndex.Three).IsButtonDown(Buttons.A) && game.prevPad3.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.Three);
                                    if (GamePad.GetState(PlayerIndex.Four).IsButtonDown(Buttons.A) && game.prevPad4.IsButtonUp(Buttons.A))
                                        Guide.ShowMarketplace(PlayerIndex.Four);
                                }
                                catch (Exception e1)
                                {
                                    ;
                                }
                            }
                            else
                            {
                                selectedGameState = GameState.exit;
                                transState = TransitionState.fadeingOut;
                                game.screenTransistion.Play(game.soundVolume * .3f, 0f, 0f);
                            }
                            break;
                        // Only reachable in trial mode, where Exit is the fifth item.
                        case 5:
                            selectedGameState = GameState.exit;
                            transState = TransitionState.fadeingOut;
                            game.screenTransistion.Play(game.soundVolume * .3f, 0f, 0f);
                            break;
                    }

                }
                if (game.MenuSelect_UP())
                {
                    game.click2.Play(game.soundVolume, 0, 0);
                    // Moving up from the first item wraps to the last: 5 in trial mode, 4
                    // otherwise.
                    if (highlightedItem == 1)
                    {
                        if (Guide.IsTrialMode)
                            highlightedItem = 5;
                        else
                            highlightedItem = 4;
                    }
                    else
                        highlightedItem--;

                }
                if (game.MenuSelect_DOWN())
                {
                    game.click2.Play(game.soundVolume, 0, 0);
                    // && binds tighter than ||, so this wraps at 5, or at 4 outside trial mode. In
                    // trial mode 4 steps down to BUY NOW's neighbour, 5.
                    if (highlightedItem == 5 || highlightedItem == 4 && !Guide.IsTrialMode)
                    {
                        highlightedItem = 1;
                    }
                    else
                        highlightedItem++;
                }
            }

            

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Row n has its top at 80 * n + 100, so rows 1..4 sit at 180, 260, 340 and 420. Each
            // row is centred using its measured width.
            int lineSpace = 80;
            int counter = 1;
            int offSet = 100;
            string textTemp;
            Vector2 temp;

            textTemp = "Versus Mode";

            temp = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(textTemp).X / 2, lineSpace * counter + offSet);
            
            // The shadow is offset 3 pixels and fades with fadeLevel. The highlighted row is drawn
            // in white on top, unfaded.
            spriteBatch.DrawString(game.menuFont, textTemp, new Vector2(temp.X + 3, temp.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, textTemp, temp, Color.White);

            }
            counter++;

            textTemp = "Campaign";
            // The trial label is measured separately, so it still centres.
            if (Guide.IsTrialMode)
                textTemp = "*Campain Is Locked In Trial!";
            temp = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(textTemp).X / 2, lineSpace * counter + offSet);
            
            spriteBatch.DrawString(game.menuFont, textTemp, new Vector2(temp.X + 3, temp.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, textTemp, temp, Color.White);

            }
            counter++;

            textTemp = "Options";
            temp = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(textTemp).X / 2, lineSpace * counter + offSet);
            
            spriteBatch.DrawString(game.menuFont, textTemp, new Vector2(temp.X + 3, temp.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, textTemp, temp, Color.White);

            }
            counter++;

            // This row is drawn only in trial mode, keeping counter equal to the highlightedItem
            // numbers Update uses.
            if (Guide.IsTrialMode)
            {

                textTemp = "BUY NOW!";
                temp = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(textTemp).X / 2, lineSpace * counter + offSet);

                spriteBatch.DrawString(game.menuFont, textTemp, new Vector2(temp.X + 3, temp.Y + 3), game.unselectedWordColor * fadeLevel);
                if (highlightedItem == counter)
                {
                    spriteBatch.DrawString(game.menuFont, textTemp, temp, Color.White);

                }
                counter++;
            }

            textTemp = "Exit";
            temp = new Vector2(game.graphics.PreferredBackBufferWidth / 2 - game.menuFont.MeasureString(textTemp).X / 2, lineSpace * counter + offSet);

            spriteBatch.DrawString(game.menuFont, textTemp, new Vector2(temp.X + 3, temp.Y + 3), game.unselectedWordColor * fadeLevel);
            if (highlightedItem == counter)
            {
                spriteBatch.DrawString(game.menuFont, textTemp, temp, Color.White);

            }
            counter++;

            
            
        }
    }

}
