/*
 * Runs the lobby where four controller slots join and ready up before a versus or campaign match.
 * Update first advances a fade transition and pushes the resulting fade level into the four
 * VersisMenuPlayer slots. Once the fade-in has finished, or while fading out, it also updates the
 * slots, counts joined and ready players, and drives the shared CounterDownR. When every joined
 * player is ready (more than one in versus, at least one in campaign) the countdown runs, and
 * after it reports done CreatVersisGame is called. Draw shows the colour boxes, slots, guide and
 * warnings until the countdown reaches zero, and after that only the countdown.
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
    public class VersisMenu
    {
        private Game1 game;
        private Texture2D colorBox;
        /// <summary>
        /// One slot per gamepad: Update pairs slot n with PlayerIndex n, and Initialize places the
        /// slots 176 pixels apart down the left side.
        /// </summary>
        public VersisMenuPlayer controler1 = new VersisMenuPlayer();
        public VersisMenuPlayer controler2 = new VersisMenuPlayer();
        public VersisMenuPlayer controler3 = new VersisMenuPlayer();
        public VersisMenuPlayer controler4 = new VersisMenuPlayer();

        /// <summary>
        /// Recounted on each update from the slots whose status is inGame.
        /// </summary>
        public int numberPlayersInTheGame;

        private Texture2D guide;
        private Texture2D guideBottom;
        private Rectangle guideRectangle;
        private bool guideUP;

        private TransitionState transState;
        /// <summary>
        /// Counts from 0 up to fadeSpeed during fade-in and back to 0 during fade-out; fadeLevel is
        /// the same fraction of halfFade.
        /// </summary>
        private int trasitionCounter;
        private float fadeLevel;
        private float halfFade;
        private float fadeSpeed;

        private float colorOptionFade;

        /// <summary>
        /// Counts the ready flags on all four slots, whether or not those slots have joined.
        /// </summary>
        private int numberReady;

        private string pressStartForHelp;
        private string needMorePlayers;

        private Vector2 needMorePlayersLocation;
        private Vector2 pressStartForHelpLocation;

        public CounterDownR countDown;
        public Gender campaignPlayersGender;


        public void Initialize(Game1 g)
        {
            fadeLevel = 0;
            // The fully faded-in level is 0.3, reached after 30 updates.
            halfFade = 0.3f;
            fadeSpeed = 30;

            game = g;
            controler1.Initialize(1, g, new Vector2(40, 8), fadeLevel, halfFade, fadeSpeed);
            controler2.Initialize(2, g, new Vector2(40, 184), fadeLevel, halfFade, fadeSpeed);
            controler3.Initialize(3, g, new Vector2(40, 360), fadeLevel, halfFade, fadeSpeed);
            controler4.Initialize(4, g, new Vector2(40, 536), fadeLevel, halfFade, fadeSpeed);

            countDown = new CounterDownR(); 
            // A three-second countdown.
            countDown.Initialize(g, 3);

            guideRectangle = new Rectangle(0,0,1280,720);
            guideUP = false;
            campaignPlayersGender = Gender.O;

            transState = TransitionState.fadeingIn;
        }

        public void LoadContent()
        {
            colorBox = game.Content.Load<Texture2D>("images/360Controlor1");
            guide = game.Content.Load<Texture2D>("images/AbilityGuide");
            guideBottom = game.Content.Load<Texture2D>("images/AbilityGuideBottom");

            countDown.LoadContent();

            controler1.LoadContent();
            controler2.LoadContent();
            controler3.LoadContent();
            controler4.LoadContent();

            needMorePlayers = "Verses Game Requiers More Than One Player";
            needMorePlayersLocation = new Vector2();
            // Centred on the back buffer using the measured size of the text in the menu font.
            needMorePlayersLocation.X = (int)((game.graphics.PreferredBackBufferWidth / 2) - game.menuFont.MeasureString(needMorePlayers).X / 2f);
            needMorePlayersLocation.Y = (int)((game.graphics.PreferredBackBufferHeight / 2) - game.menuFont.MeasureString(needMorePlayers).Y / 2f);

            pressStartForHelp = "Press START for the Key";
            pressStartForHelpLocation = new Vector2();
            pressStartForHelpLocation.X = (int)((game.graphics.PreferredBackBufferWidth / 2) - game.menuFont.MeasureString(pressStartForHelp).X / 2f);
            // Sits on the bottom edge: the buffer height minus the text height.
            pressStartForHelpLocation.Y = game.graphics.PreferredBackBufferHeight - game.menuFont.MeasureString(pressStartForHelp).Y;
            
        }

        public void UnloadContent()
        {
        }
        
        public void Update(GameTime gameTime)
        {
            //do all transistion stuff
            if (transState == TransitionState.fadeingIn)
            {
                if (trasitionCounter < fadeSpeed)
                {
                    trasitionCounter++;
                    // For example, counter 15 of 30 gives 0.5 * 0.3 = 0.15.
                    fadeLevel = ((float)trasitionCounter / fadeSpeed) * halfFade;
                }
                else
                {
                    transState = TransitionState.notTransistioning;

                    fadeLevel = 1 * halfFade;
                }
            }
            if (transState == TransitionState.fadeingOut)
            {
                if (trasitionCounter > 0)
                {
                    trasitionCounter--;
                    fadeLevel = ((float)trasitionCounter / fadeSpeed) * halfFade;
                }
                else
                {
                    // At zero the game moves to the sound menu and the state is set back to fading
                    // in; the counter is already 0, so the next visit fades up from nothing.
                    game.gameState = GameState.soundMenu;
                    transState = TransitionState.fadeingIn;
                }
            }

            //sets the players fadelevel
            controler1.setFadeLevel(fadeLevel);
            controler2.setFadeLevel(fadeLevel);
            controler3.setFadeLevel(fadeLevel);
            controler4.setFadeLevel(fadeLevel);

            //give the players control
            if (transState == TransitionState.notTransistioning || transState == TransitionState.fadeingOut)
            {
                // Slots are not updated during fade-in, so input is ignored until the fade
                // completes, but it still counts while fading out.
                controler1.Update(PlayerIndex.One);
                controler2.Update(PlayerIndex.Two);
                controler3.Update(PlayerIndex.Three);
                controler4.Update(PlayerIndex.Four);

                countDown.Update();

                // Toggles the ability guide on every update in which IsButtonDown reports Start.
                if (game.IsButtonDown(Buttons.Start)) guideUP = !guideUP;

                // The colour boxes show at full strength once any player has joined; otherwise
                // they follow the fade level.
                if (controler1.statusColum == StatusColum.inGame || controler2.statusColum == StatusColum.inGame || controler3.statusColum == StatusColum.inGame || controler4.statusColum == StatusColum.inGame)
                {
                    colorOptionFade = 1f;
                }
                else colorOptionFade = fadeLevel;

                numberReady = 0;
                numberPlayersInTheGame = 0;
                
                if (controler1.statusColum == StatusColum.inGame) numberPlayersInTheGame++;
                if (controler2.statusColum == StatusColum.inGame) numberPlayersInTheGame++;
                if (controler3.statusColum == StatusColum.inGame) numberPlayersInTheGame++;
                if (controler4.statusColum == StatusColum.inGame) numberPlayersInTheGame++;

                if(controler1.ready) numberReady++;
                if(controler2.ready) numberReady++;
                if (controler3.ready) numberReady++;
                if (controler4.ready) numberReady++;

                
                

                // && binds tighter than ||. Versus needs every joined player ready and more than
                // one ready; campaign needs every joined player ready and at least one. For
                // example, 2 joined with 2 ready starts in either mode, while 1 joined with 1
                // ready starts only in campaign.
                if (numberPlayersInTheGame == numberReady && numberReady > 1 || numberPlayersInTheGame == numberReady && game.campaignMode && numberReady > 0)
                {
                    //start it, howevvver it begins
                    if (countDown.done)
                    {
                        // Reached on an update after CounterDownR sets done; Stop then clears done
                        // and rewinds the countdown.
                        game.CreatVersisGame();
                        countDown.Stop();
                    }

                    else
                    {
                        // Called on each update while the condition holds; Start keeps the count
                        // that is already running.
                        countDown.Start();
                    }
                }
                else
                {
                    // Any change that breaks the condition, such as a player unreadying or a new
                    // player joining, cancels and rewinds the countdown.
                    countDown.Stop();
                }
            }
        }

        public void SetAllPlayersUnready()
        {
            // Clears only the ready flags; join status is kept.
            controler1.ready = false;
            controler2.ready = false;
            controler3.ready = false;
            controler4.ready = false;
        }
        
        public void Draw(SpriteBatch spriteBatch)
        {
            // Once the countdown reaches zero the lobby is hidden, so the full-screen instructions
            // from CounterDownR show alone.
            if (countDown.timeLeft != 0)
            {
                // Eight colour boxes, each 88 pixels tall, stacked in one column at x 510 from y 8
                // down to y 624.
                int boxX = 510;
                int boxWidth = 120;
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 8, boxWidth, 88), null, Color.Pink * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 96, boxWidth, 88), null, Color.Red * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 184, boxWidth, 88), null, Color.Orange * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 272, boxWidth, 88), null, Color.Yellow * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 360, boxWidth, 88), null, Color.Green * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 448, boxWidth, 88), null, Color.Aqua * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 536, boxWidth, 88), null, Color.Blue * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);
                spriteBatch.Draw(colorBox, new Rectangle(boxX, 624, boxWidth, 88), null, Color.LightSalmon * colorOptionFade, 0f,
                    new Vector2(0f, 0f), SpriteEffects.None, 0f);

                controler1.Draw(spriteBatch);
                controler2.Draw(spriteBatch);
                controler3.Draw(spriteBatch);
                controler4.Draw(spriteBatch);

                if (guideUP)
                {
                    // The guide covers the 1280x720 screen at 85% opacity.
                    spriteBatch.Draw(guide, guideRectangle, game.unselectedWordColor * 0.85f);
                    spriteBatch.Draw(guideBottom, guideRectangle, Color.White *0.85f);
                }
                else spriteBatch.DrawString(game.menuFont, pressStartForHelp, pressStartForHelpLocation, game.unselectedWordColor * colorOptionFade);

                // Shown when exactly one slot is ready in versus mode; the text is drawn twice,
                // with a black copy offset 2 pixels as a shadow.
                if (numberReady == 1 && !game.campaignMode)
                {
                    spriteBatch.DrawString(game.menuFont, needMorePlayers, new Vector2(needMorePlayersLocation.X + 2f, needMorePlayersLocation.Y + 2f), Color.Black);
                    spriteBatch.DrawString(game.menuFont, needMorePlayers, needMorePlayersLocation, game.unselectedWordColor);
                }
            }
            // Drawn last so its overlay sits on top of the lobby.
            countDown.Draw(spriteBatch);
        }

        public void FadeOut()
        {
            // Counts down from the current counter, which is 30 after a completed fade-in.
            transState = TransitionState.fadeingOut;
            // Plays the transition sound with game.soundVolume scaled by 0.3.
            game.screenTransistion.Play(game.soundVolume * .3f, 0f, 0f);
        }

        public void FadeIn()
        {
            transState = TransitionState.fadeingIn;
            // The counter is reset so the fade starts from fully transparent.
            trasitionCounter = 0;
        }


        public void AllReset()
        {
            controler1.Reset();
            controler2.Reset();
            controler3.Reset();
            controler4.Reset();
        }


        public void switchGender()
        {
            // Toggles between X and O and copies the result into all four slots, so every campaign
            // player shares one gender.
            if (campaignPlayersGender == Gender.X) campaignPlayersGender = Gender.O;
            else campaignPlayersGender = Gender.X;

            controler1.gender = campaignPlayersGender;
            controler2.gender = campaignPlayersGender;
            controler3.gender = campaignPlayersGender;
            controler4.gender = campaignPlayersGender;
        }

        public void syncGenders()
        {
            // Copies campaignPlayersGender into the slots without toggling it, to reapply the
            // current choice.
            controler1.gender = campaignPlayersGender;
            controler2.gender = campaignPlayersGender;
            controler3.gender = campaignPlayersGender;
            controler4.gender = campaignPlayersGender;
        }
    }
}
