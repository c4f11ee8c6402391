/*
 * Runs a three-step pre-match countdown screen and a separate "GO" fade. The versus menu calls
 * Start and Stop on it every frame. While counting, Update advances a shared frame counter and
 * lowers timeLeft once per 60 updates, and Draw darkens the screen in thirds while fading in the
 * instruction picture for the current mode. At zero it waits for A, then marks itself done, stops
 * counting and switches the game state to multiplayer play. StartFadeIn reuses the same frame
 * counter, running it from 60 down to 0 so that a black overlay with "GO" text fades out.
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
    public class CounterDownR
    {
        private Game1 game;

        private Texture2D grayCountDownBackGround;

        private Texture2D campainInstructions;
        private Texture2D versisInstructions;

        /// <summary>
        /// Seconds left, read by the menu, which hides its own drawing once this reaches 0.
        /// </summary>
        public int timeLeft;
        private int startingTime;

        /// <summary>
        /// Shared by the countdown and the fade-in: it counts up from 0 to 59 within each countdown
        /// second and down from 60 during the fade-in, and Draw divides it by 60 to get an opacity.
        /// </summary>
        private int frames;

        private float startingFade;

        public bool countingDown;
        /// <summary>
        /// Set only after A is pressed at zero; the menu then creates the game and calls Stop,
        /// which clears it again.
        /// </summary>
        public bool done;
        private bool fadeingIn;

        public void Initialize(Game1 g, int time)
        {

            game = g;
            startingTime = time;
            timeLeft = time;

            frames = 0;

            startingFade = 0.7f;
            done = false;

            fadeingIn = false;

            

        }

        public void LoadContent()
        {
            grayCountDownBackGround = game.Content.Load<Texture2D>("images/blankWhiteBlock");
            campainInstructions = game.Content.Load<Texture2D>("images/campainInstructions");
            versisInstructions = game.Content.Load<Texture2D>("images/versisInstructions");
            countingDown = false;
        }

        public void UnloadContent()
        {
        }

        public void Update()
        {
            if (countingDown && !done)
            {
                frames++;
                // Resets on the 60th update, so each step of timeLeft takes 60 updates; starting
                // from 3 it takes 180 updates to reach 0, and it never goes below 0.
                if (frames > 59)
                {
                    frames = 0;
                    
                    if (timeLeft > 0) timeLeft--;
                }

                // A is only accepted at zero, and timeLeft is restored so that a later countdown
                // starts from the full time again.
                if (timeLeft == 0 && game.IsButtonDown(Buttons.A))
                {
                    timeLeft = startingTime;
                    done = true;
                    countingDown = false;

                    game.gameState = GameState.playingMulti;
                }
                

                
            }

            if(fadeingIn)
            {
                // The fade-in runs frames back down to 0; once there, the flag clears and the GO
                // overlay stops drawing.
                if(frames > 0)frames--;
                else fadeingIn = false;
            }
            

            
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            int goX, goY;

            if (fadeingIn)
            {
                // The oversized rectangle covers any screen size, and the opacity is frames/60, so
                // the black overlay goes from full at 60 to clear at 0.
                spriteBatch.Draw(grayCountDownBackGround, new Rectangle(-1000, -1000, 5000, 5000), null, new Color(0,0,0) * (frames/60f), 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);

                goX = (int)((game.graphics.PreferredBackBufferWidth / 2) - game.countDownFont.MeasureString("GO").X / 2f);
                goY = (int)((game.graphics.PreferredBackBufferHeight / 2) - game.countDownFont.MeasureString("GO").Y / 2f);

                spriteBatch.DrawString(game.countDownFont, "GO", new Vector2(goX, goY), Color.White);
            }

            if (countingDown)
            {

                goX = 0;
                goY = 0;



                // Each second adds a third of darkness: at 3 it ramps from 0 to 0.33 and at 2 from
                // 0.33 to 0.66; for example, frames 30 at 2 gives 0.5*0.33+0.33 = 0.495.
                if (timeLeft == 3)
                {
                    spriteBatch.Draw(grayCountDownBackGround, new Rectangle(-1000, -1000, 5000, 5000), null, new Color(0, 0, 0) * (frames/60f) * 0.33f, 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);
                }
                if (timeLeft == 2)
                {
                    spriteBatch.Draw(grayCountDownBackGround, new Rectangle(-1000, -1000, 5000, 5000), null, new Color(0, 0, 0) * ((frames / 60f) * 0.33f+ 0.33f), 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);
                }
                if (timeLeft == 1)
                {
                    // Stacks two layers: a fixed 0.66 layer under one that ramps from 0.66 toward
                    // 0.99.
                    spriteBatch.Draw(grayCountDownBackGround, new Rectangle(-1000, -1000, 5000, 5000), null, new Color(0, 0, 0) * (0.33f + 0.33f), 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);
                    spriteBatch.Draw(grayCountDownBackGround, new Rectangle(-1000, -1000, 5000, 5000), null, new Color(0, 0, 0) * ((frames/60f) * 0.33f + 0.66f), 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);

                    // The instruction image for the current mode fades in over the last second,
                    // drawn at 1280x720.
                    if (game.campaignMode) 
                        spriteBatch.Draw(campainInstructions, new Rectangle(0,0,1280,720), null, Color.White*(frames/60f), 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(versisInstructions, new Rectangle(0, 0, 1280, 720), null, Color.White * (frames / 60f), 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);

                    
                }

                // At zero the instructions are drawn at full opacity and the prompt asks for A;
                // any other value shows Loading... at the same spot.
                if (timeLeft == 0)
                {
                    

                    goX = (int)((game.graphics.PreferredBackBufferWidth / 2) - game.menuFont.MeasureString("Press A to start").X / 2f);
                    goY = -50;
                    spriteBatch.DrawString(game.menuFont, "Press A to start", new Vector2(goX, goY), Color.White);

                    if (game.campaignMode)
                        spriteBatch.Draw(campainInstructions, new Rectangle(0, 0, 1280, 720), null, Color.White, 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(versisInstructions, new Rectangle(0, 0, 1280, 720), null, Color.White, 0f, new Vector2(0f, 0f), SpriteEffects.None, 0f);
                }
                else
                {
                    goX = (int)((game.graphics.PreferredBackBufferWidth / 2) - game.menuFont.MeasureString("Loading...").X / 2f);
                    goY = -50; 
                    spriteBatch.DrawString(game.menuFont, "Loading...", new Vector2(goX, goY), Color.White);
                }

            }

        }

        public void Stop()
        {
            countingDown = false;

            done = false;
            frames = 0;
            
            timeLeft = startingTime;
        }
        public void Start()
        {
            // Resets frames only when not already counting, so the menu can call Start every
            // update without restarting the current second.
            if (!countingDown) frames = 0;
            
            countingDown = true;
            
            done = false;

        }

        public void GO()
        {
            // Only performs a Stop; it starts no fade-in.
            Stop();
            

        }

        public void StartFadeIn()
        {
            // Starting at 60 gives a fade of 60 updates, one step per update.
            frames = 60;
            fadeingIn = true;
            
        }


    }
}
