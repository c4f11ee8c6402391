/*
 * Shows the end-of-match tallies over the frozen level and returns to a menu when A is pressed.
 * Update runs a small state machine: fade in over 30 frames, wait for input, then fade out while
 * pushing the fade level into the level so both dim together, then switch game state. On every
 * Update the four shown counters tick toward the level's stats, one step per interval with a click
 * sound. Pressing A snaps them to their final values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace extreamTTT
{
    public class ScoreScreen
    {
        Game1 game;

        // Fade
        TransitionState transState;
        /// <summary>
        /// Counts frames from 0 to fadeSpeed; divided by fadeSpeed it gives fadeLevel between 0 and
        /// 1.
        /// </summary>
        int trasitionCounter;
        float fadeLevel;
        /// <summary>
        /// Held as a float so trasitionCounter / fadeSpeed divides as floats; integer division
        /// would give only 0 or 1.
        /// </summary>
        float fadeSpeed;
        GameState selectedGameState;

        //Score Counter
        int counterFinal_O;
        int counterFinal_X;
        int counterHigh_O;
        int counterHigh_X;

        /// <summary>
        /// Frames between counter steps; a step comes every intervall_Init + 1 Updates, because
        /// intervall_now counts down to 0 before the step.
        /// </summary>
        int intervall_Init;
        int intervall_now;

        public void Initialize(Game1 g)
        {
            game = g;
            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;
            fadeLevel = 0;
            fadeSpeed = 30;
            selectedGameState = GameState.NA;
            intervall_Init = 5;
            Reset();
        }
        /// <summary>
        /// Zeroes the shown counters and the countdown; intervall_Init is left as it is.
        /// </summary>
        public void Reset()
        {
            intervall_now = counterFinal_O = counterFinal_X = counterHigh_O = counterHigh_X = 0;
        }
        public void LoadContent()
        {

        }
        public void UnloadContent()
        {
        }
        public void Update()
        {
            switch (transState)
            {
                case TransitionState.fadeingIn:
                    {
                        if (trasitionCounter < fadeSpeed)
                        {
                            trasitionCounter++;
                            // Frame 15 of 30 gives fadeLevel 0.5.
                            fadeLevel = trasitionCounter / fadeSpeed;
                        }
                        else
                        {
                            // The counter stays at fadeSpeed, which is what lets the fade-out
                            // count back down from full.
                            transState = TransitionState.notTransistioning;
                            fadeLevel = 1;
                        }
                    }
                    break;
                case TransitionState.fadeingOut:
                    {
                        if (trasitionCounter > 0)
                        {
                            trasitionCounter--;
                            fadeLevel = trasitionCounter / fadeSpeed;
                            // The level is drawn behind this screen, so it fades out together with
                            // the text.
                            game.level_Multi.fadeLevel = fadeLevel;
                        }
                        else
                        {
                            // The counter is now 0 and the state goes back to fading in, so the
                            // next visit starts dark.
                            game.gameState = selectedGameState;
                            transState = TransitionState.fadeingIn;
                        }
                    }
                    break;
                case TransitionState.notTransistioning:
                    {
                        // From here on the counters step every 2 frames, against every 6 during
                        // the fade-in with an interval of 5.
                        intervall_Init = 1;
                        //Go When User Wants
                        if (game.IsButtonDown(Buttons.A))
                        {
                            // Jumps the counters to the final stats, so the scorer's ticking stops
                            // at once.
                            counterFinal_O = game.level_Multi.stats.numOf_O;
                            counterFinal_X = game.level_Multi.stats.numOf_X;
                            counterHigh_O = game.level_Multi.stats.highest_O;
                            counterHigh_X = game.level_Multi.stats.highest_X;
                            game.click1.Play(game.soundVolume, 0f, 0f);
                            transState = TransitionState.fadeingOut;
                            //if campaing
                            if (game.campaignMode)
                                selectedGameState = GameState.campaignMapMenu;
                            else
                                selectedGameState = GameState.mainMenu; 
                            // Runs after the state change, so the whoosh plays on the same frame
                            // as the click.
                            game.screenTransistion.Play(game.soundVolume * 0.3f, 0f, 0f);

                        }
                    }
                    break;
            }
            scoreIncoment();
        }
        /// <summary>
        /// Each counter below its stat goes up by one per step, and each such counter plays its own
        /// click, so up to four clicks can sound at once.
        /// </summary>
        private void scoreIncoment()
        {
            // Counts down the wait between steps.
            if (intervall_now > 0)
            {
                intervall_now--;
            }
            else
            {
                // Restarts the wait with the current interval, which changes to 1 once the screen
                // is idle.
                intervall_now = intervall_Init;
                if (counterFinal_O < game.level_Multi.stats.numOf_O)
                {
                    counterFinal_O++;
                    game.click1.Play(game.soundVolume, 0f, 0f);
                }
                if (counterFinal_X < game.level_Multi.stats.numOf_X)
                {
                    counterFinal_X++;
                    game.click1.Play(game.soundVolume, 0f, 0f);
                }
                if (counterHigh_O < game.level_Multi.stats.highest_O)
                {
                    counterHigh_O++;
                    game.click1.Play(game.soundVolume, 0f, 0f);
                }
                if (counterHigh_X < game.level_Multi.stats.highest_X)
                {
                    counterHigh_X++;
                    game.click1.Play(game.soundVolume, 0f, 0f);
                }
            }
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Draw the game screen
            game.level_Multi.Draw(spriteBatch);

            //Messeges 
            int x;
            int y;
            if (game.campaignMode)
            {
                // Centres the text by taking half its measured size from the screen centre.
                x = (int)(game.graphics.PreferredBackBufferWidth / 2 - game.bigXO_Font.MeasureString("GOLD +1").X / 2);
                y = (int)(game.graphics.PreferredBackBufferHeight / 2 - game.bigXO_Font.MeasureString("GOLD +1").Y / 2);

                spriteBatch.DrawString(game.bigXO_Font, "GOLD +1", new Vector2(x, y), Color.Gold * fadeLevel);
            }
            string scoreLine = counterHigh_X + " Xs -Highs- " + counterHigh_O + " Os";
            x = (int)(game.graphics.PreferredBackBufferWidth / 2 - game.bigXO_Font.MeasureString(scoreLine).X / 2);
            y = (int)(game.graphics.PreferredBackBufferHeight / 2 - game.bigXO_Font.MeasureString(scoreLine).Y / 2)+200;

            spriteBatch.DrawString(game.bigXO_Font, scoreLine , new Vector2(x,y), Color.White * fadeLevel);


            scoreLine = counterFinal_X + " Xs -Finals- " + counterFinal_O + " Os";
            x = (int)(game.graphics.PreferredBackBufferWidth / 2 - game.bigXO_Font.MeasureString(scoreLine).X / 2);
            y = (int)(game.graphics.PreferredBackBufferHeight / 2 - game.bigXO_Font.MeasureString(scoreLine).Y / 2)+300;

            spriteBatch.DrawString(game.bigXO_Font, scoreLine , new Vector2(x, y), Color.White * fadeLevel);
        }

    }
}
