/*
 * One player's panel in the versus setup menu, driven by the gamepad at the given PlayerIndex: the
 * player joins, picks X or O and a colour, and spends cash on four ability levels. Call Initialize
 * first, because it builds the four AbilitysGrid objects that LoadContent and Draw use, then
 * LoadContent, then Update and Draw each frame. Update compares the current pad state with prevPad
 * so each action fires once per press, moves between columns, and then runs the handler for the
 * selected column. Draw renders the panel and also changes state: it counts down the no-money
 * flash and holds a disconnected panel at half fade. The unspent cash plus the four levels form
 * one budget, which setCash resizes.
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
    public class VersisMenuPlayer
    {

        Game1 game;

        public bool ready;

        public StatusColum statusColum;
        Colums colums;
        public Gender gender;
        ColorColum colorColum;

        Texture2D grayCountDownBackGround;

        //the top left corner of the 3rd thrid of the screen
        Vector2 topLeftCorner;


        /// <summary>
        /// Shift of this player's "P" marker inside a colour row, so that up to four markers sit in
        /// a 2x2 layout of 44 px steps without covering each other.
        /// </summary>
        Vector2 colorOffset;

        Texture2D controlorImage;
        /// <summary>
        /// Screen area for the controller picture, tinted with playerColor in Draw.
        /// </summary>
        Rectangle controlorRectangle;

        Texture2D iconImage;
        Rectangle iconRectangle;

        GameState selectedGameState;

        /// <summary>
        /// Alpha multiplier for almost everything Draw paints. It is 0 after Initialize or Reset,
        /// halfFade while disconnected or after leaving, and 1 once the player is in the game and
        /// on the status column.
        /// </summary>
        public float fadeLevel;
        float halfFade;
        float fadeSpeed;

        /// <summary>
        /// Unspent points. Each ability level bought costs 1 and each level sold refunds 1, so cash
        /// plus the four grid levels stays constant until setCash changes it.
        /// </summary>
        public int cash;

        public int playerNumber;

        public Color playerColor;

        public TransitionState transState;
        int trasitionCounter;

        /// <summary>
        /// Draw frames left in which the cash figure shows white instead of gold, after an Up press
        /// made with no cash.
        /// </summary>
        int noMoneyFlashTimer;

        /// <summary>
        /// The grid levels run from 0 to 8. The four setters below keep them in that range, and the
        /// getters near the end pass them on.
        /// </summary>
        AbilitysGrid turboAmountGrid;
        AbilitysGrid numberInLitterGrid;
        AbilitysGrid eggHardnessGrid;
        AbilitysGrid ageingSpeedGrid;


        /// <summary>
        /// Vector2 topleftCorner denotes the top left most point that controlor 1 will inhibet on the screen
        /// </summary>
        public void Initialize(int PlayerNumber, Game1 g, Vector2 TopLeftCorner, float FadeLevel,float HalfFade,float FadeSpeed)
        {
            // Every player starts with 10 cash, disconnected, on the status column and fully faded
            // out. The per-player defaults for gender, colour and marker offset come from the
            // switch at the end.
            game = g;

            ready = false;

            topLeftCorner = TopLeftCorner;

            // Drawn 8 px below the corner at 230x160.
            controlorRectangle = new Rectangle(
                (int)topLeftCorner.X + 0,
                (int)topLeftCorner.Y + 8,
                230,
                160);

            iconRectangle = new Rectangle(
                (int)topLeftCorner.X + 0,
                (int)topLeftCorner.Y +0,
                200,
                200);

            statusColum = StatusColum.disconected;
            colums = Colums.controlerStatus;

            playerNumber = PlayerNumber;
            playerColor = Color.White;

            cash = 10;

            fadeLevel = 0f;
            halfFade = HalfFade;
            fadeSpeed = FadeSpeed;
            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;

            selectedGameState = GameState.soundMenu;

            noMoneyFlashTimer = 0;

            turboAmountGrid = new AbilitysGrid();
            // The four grids sit 80 px apart, starting 650 px right of the panel corner: turbo,
            // litter size, egg hardness, then ageing speed. The highlight icons Draw places for
            // their columns sit 75 px left of each grid.
            turboAmountGrid.Initialize(game, new Vector2(TopLeftCorner.X+650f, TopLeftCorner.Y),AbilityType.turbo);

            numberInLitterGrid = new AbilitysGrid();
            numberInLitterGrid.Initialize(game, new Vector2(TopLeftCorner.X + 730f, TopLeftCorner.Y), AbilityType.literAmount);
            
            eggHardnessGrid = new AbilitysGrid();
            eggHardnessGrid.Initialize(game, new Vector2(TopLeftCorner.X + 810f, TopLeftCorner.Y),AbilityType.eggHardness);
            
            ageingSpeedGrid = new AbilitysGrid();
            ageingSpeedGrid.Initialize(game, new Vector2(TopLeftCorner.X + 890f, TopLeftCorner.Y),AbilityType.ageingSpeed);


            // Players 1 to 4 get alternating O/X, distinct colours and one cell each of the 2x2
            // marker layout. Any other number keeps White, a zero offset and whatever default
            // values gender and colorColum already hold.
            switch (playerNumber)
            {
                case 1:
                    gender = Gender.O;
                    colorColum = ColorColum.Pink;
                    playerColor = Color.Pink;
                    colorOffset = new Vector2(0f, 0f);
                    break;
                case 2:
                    gender = Gender.X;
                    colorColum = ColorColum.orange;
                    playerColor = Color.Orange;
                    colorOffset = new Vector2(44f, 0f);
                    break;
                case 3:
                    gender = Gender.O;
                    colorColum = ColorColum.Green;
                    playerColor = Color.Green;
                    colorOffset = new Vector2(0f,44f);
                    break;
                case 4:
                    gender = Gender.X;
                    colorColum = ColorColum.Blue;
                    playerColor = Color.Blue;
                    colorOffset = new Vector2(44f, 44f);
                    break;
                default:
                    break;
            }
        }

        public void LoadContent()
        {
            // Needs game.Content to be available and the grids to exist, so it must run after
            // Initialize.
            controlorImage = game.Content.Load<Texture2D>("images/360Controlor1");
            iconImage = game.Content.Load<Texture2D>("images/menuIcon2");

            grayCountDownBackGround = game.Content.Load<Texture2D>("images/blankWhiteBlock");

            turboAmountGrid.LoadContent();
            numberInLitterGrid.LoadContent();
            eggHardnessGrid.LoadContent();
            ageingSpeedGrid.LoadContent();
        }

        public void UnloadContent()
        {

        }

        /// <summary>
        /// Pad state from the end of the previous Update. Before the first call it is the default
        /// state, with every button released and the sticks at zero, so a button already held on
        /// the first frame counts as a new press.
        /// </summary>
        GamePadState prevPad;
        /// <summary>
        /// The order matters. Presses during the countdown are handled first, then connection loss,
        /// then the ready reset, then column movement, and last the handler for the column that is
        /// now selected. That handler sees the same prevPad that changeColum saw, so a press that
        /// just moved the column can also act in the new column's handler in the same frame.
        /// </summary>
        public void Update(PlayerIndex controlerID)
        {
            // Each button check fires only on the frame the button goes from released to pressed,
            // so holding it does not repeat the action.
            if (prevPad.Buttons.Back == ButtonState.Released && GamePad.GetState(controlerID).Buttons.Back == ButtonState.Pressed ||
                                    prevPad.Buttons.B == ButtonState.Released && GamePad.GetState(controlerID).Buttons.B == ButtonState.Pressed)
            {
                if (game.versisMenu.countDown.countingDown == true)
                {
                    ready = false;
                    // The press is used up here, so StatusColumUpdate does not take it as a second
                    // press that leaves the game.
                    prevPad = GamePad.GetState(controlerID);
                }
            }

            // Losing the pad sends the panel back to the disconnected state whatever column was
            // selected. StatusColumUpdate then moves it to pressStart once the pad reports
            // connected again.
            if (!GamePad.GetState(controlerID).IsConnected)
            {
                statusColum = StatusColum.disconected;
                colums = Colums.controlerStatus;
                ready = false;
            }

            // Ready can only stay set while the player is on the status column. Moving to any
            // other column withdraws it.
            if (colums != Colums.controlerStatus)
            {
                ready = false;
            }

            changeColum(controlerID);

            switch (colums)
            {
                case Colums.controlerStatus:
                    StatusColumUpdate(controlerID);
                    break;
                case Colums.X_or_O:
                    XorO_Updater(controlerID);
                    break;
                case Colums.color:
                    ColorUpdater(controlerID);
                    break;
                case Colums.speed:
                    SpeedUpdater(controlerID);
                    break;
                case Colums.ageTime:
                    eggHardnessUpdater(controlerID);
                    break;
                case Colums.hatchTime:
                    litterSizeUpdater(controlerID);
                    break;
                case Colums.babeys:
                    ageingSpeedUpdater(controlerID);
                    break;
            }

            // Stored last, so the next frame's edge tests compare against this frame's final
            // input.
            prevPad = GamePad.GetState(controlerID);
        }

        /// <summary>
        /// Column movement works only for a player who has joined (inGame). Left and Right step
        /// through the Colums values and wrap around, and B, Back and A all return to the status
        /// column, with A also marking the player ready.
        /// </summary>
        private void changeColum(PlayerIndex controlerID)
        {
            if (statusColum == StatusColum.inGame)
            {
                // The stick counts as a step when it comes back from beyond 0.85 towards the
                // centre, not when it is pushed out. For example, X moving from -0.9 on the
                // previous frame to -0.5 now gives one step left, while holding it at -0.9 gives
                // none.
                if (prevPad.DPad.Left == ButtonState.Released && GamePad.GetState(controlerID).DPad.Left == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.X < -.85 && GamePad.GetState(controlerID).ThumbSticks.Left.X > -.85)
                {
                    colums = colums - 1;
                    // Stepping left from the first value gives a negative number, which wraps
                    // round to babeys, the last column.
                    if ((int)colums < 0)
                    {
                        colums = Colums.babeys;
                    }
                }

                if (prevPad.DPad.Right == ButtonState.Released && GamePad.GetState(controlerID).DPad.Right == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.X > .85 && GamePad.GetState(controlerID).ThumbSticks.Left.X < .85)
                {
                    if (colums == Colums.babeys)
                    {
                        colums = Colums.controlerStatus;
                    }
                    else
                    {
                        colums = colums + 1;
                    }
                }

                if (prevPad.Buttons.Back == ButtonState.Released && GamePad.GetState(controlerID).Buttons.Back == ButtonState.Pressed ||
                    prevPad.Buttons.B == ButtonState.Released && GamePad.GetState(controlerID).Buttons.B == ButtonState.Pressed)
                {
                    colums = Colums.controlerStatus;
                }

                // Pressing A in any column confirms the whole setup. The column goes back to
                // status, so the ready flag survives the reset in Update on later frames.
                if (prevPad.Buttons.A == ButtonState.Released && GamePad.GetState(controlerID).Buttons.A == ButtonState.Pressed)
                {
                    colums = Colums.controlerStatus;
                    ready = true;
                }
            }
        }

        /// <summary>
        /// Down steps forward through the ColorColum values and Up steps back, wrapping between
        /// Pink and LightSalmon. playerColor is recomputed from the chosen entry on every call,
        /// even when nothing was pressed.
        /// </summary>
        private void ColorUpdater(PlayerIndex controlerID)
        {
            if (prevPad.DPad.Down == ButtonState.Released && GamePad.GetState(controlerID).DPad.Down == ButtonState.Pressed ||
                prevPad.ThumbSticks.Left.Y < -.85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y > -.85)
            {
                if (colorColum == ColorColum.LightSalmon)
                {
                    colorColum = ColorColum.Pink;
                }
                else
                {
                    colorColum = colorColum + 1;
                }
            }

            if (prevPad.DPad.Up == ButtonState.Released && GamePad.GetState(controlerID).DPad.Up == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y > .85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y < .85)
            {
                if (colorColum == ColorColum.Pink)
                {
                    colorColum = ColorColum.LightSalmon;
                }
                else
                {
                    colorColum = colorColum - 1;
                }
            }

            switch (colorColum)
            {
                case ColorColum.Pink:
                    playerColor = Color.Pink;
                    break;
                case ColorColum.red:
                    playerColor = Color.Red;
                    break;
                case ColorColum.orange:
                    playerColor = Color.Orange;
                    break;
                case ColorColum.yellow:
                    playerColor = Color.Yellow;
                    break;
                case ColorColum.Green:
                    playerColor = Color.Green;
                    break;
                case ColorColum.aqua:
                    playerColor = Color.Aqua;
                    break;
                case ColorColum.Blue:
                    playerColor = Color.Blue;
                    break;
                case ColorColum.LightSalmon:
                    playerColor = Color.LightSalmon;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Any vertical edge, on the D-pad or the stick in either direction, swaps the symbol once.
        /// </summary>
        private void XorO_Updater(PlayerIndex controlerID)
        {
            if (prevPad.DPad.Up == ButtonState.Released && GamePad.GetState(controlerID).DPad.Up == ButtonState.Pressed ||
                    prevPad.DPad.Down == ButtonState.Released && GamePad.GetState(controlerID).DPad.Down == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y < -.85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y > -.85 ||
                    prevPad.ThumbSticks.Left.Y > .85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y < .85)
            {
                // In campaign mode the swap goes through the versus menu, which handles gender for
                // the players together. Otherwise only this panel's gender flips, and any value
                // other than X becomes X.
                if (game.campaignMode)
                    game.versisMenu.switchGender();
                else
                {
                    if (gender == Gender.X)
                        gender = Gender.O;
                    else
                        gender = Gender.X;
                }
            }
        }

        /// <summary>
        /// Runs only while the status column is selected. It moves the player through disconnected,
        /// pressStart and inGame.
        /// </summary>
        private void StatusColumUpdate(PlayerIndex controlerID)
        {
            switch (statusColum)
            {
                case StatusColum.disconected:
                    if(GamePad.GetState(controlerID).IsConnected)
                    {
                        statusColum = StatusColum.pressStart;
                    }

                    break;
                case StatusColum.inGame:
                    if (GamePad.GetState(controlerID).IsConnected)
                    {
                        // A joined player on the status column is always drawn at full strength.
                        // setFadeLevel then leaves fadeLevel alone while the status is inGame.
                        fadeLevel = 1f;

                        if (prevPad.Buttons.A == ButtonState.Released && GamePad.GetState(controlerID).Buttons.A == ButtonState.Pressed)
                        {
                            ready = true;
                        }

                        // B or Back first withdraws ready. A second press, made while not ready,
                        // takes the player out of the game back to "Press A" at half fade.
                        if (prevPad.Buttons.Back == ButtonState.Released && GamePad.GetState(controlerID).Buttons.Back == ButtonState.Pressed ||
                            prevPad.Buttons.B == ButtonState.Released && GamePad.GetState(controlerID).Buttons.B == ButtonState.Pressed)
                        {
                            if (ready)
                            {
                                ready = false;
                            }
                            else
                            {
                                statusColum = StatusColum.pressStart;
                                fadeLevel = halfFade;
                            }
                        }
                    }
                    break;
                case StatusColum.pressStart:
                    if (prevPad.Buttons.A == ButtonState.Released && GamePad.GetState(controlerID).Buttons.A == ButtonState.Pressed)
                    {
                        statusColum = StatusColum.inGame;
                    }

                    // From the "Press A" state, B or Back leaves the whole versus menu rather than
                    // just this player's slot.
                    if (prevPad.Buttons.Back == ButtonState.Released && GamePad.GetState(controlerID).Buttons.Back == ButtonState.Pressed ||
                    prevPad.Buttons.B == ButtonState.Released && GamePad.GetState(controlerID).Buttons.B == ButtonState.Pressed)
                    {
                        game.versisMenu.FadeOut();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on the speed column and adjusts the turbo grid. Down sells one level for one cash
        /// if the level is above 0. Up sets the 20-frame no-money flash when cash is below 1, and
        /// otherwise buys one level if the level is below 8. For example, from 10 cash, eight Up
        /// presses give level 8 and 2 cash, and further Up presses change nothing.
        /// </summary>
        private void SpeedUpdater(PlayerIndex controlerID)
        {
            if (prevPad.DPad.Down == ButtonState.Released && GamePad.GetState(controlerID).DPad.Down == ButtonState.Pressed ||
                prevPad.ThumbSticks.Left.Y < -.85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y > -.85)
            {
                if (turboAmountGrid.level > 0)
                {
                    turboAmountGrid.level--;
                    cash++;
                }
            }

            if (prevPad.DPad.Up == ButtonState.Released && GamePad.GetState(controlerID).DPad.Up == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y > .85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y < .85)
            {
                // The cash test comes before the level cap, so with no cash an Up press flashes
                // even on a grid that is already at 8.
                if (cash < 1)
                {
                    noMoneyFlashTimer = 20;
                }
                else if (turboAmountGrid.level < 8)
                {
                    turboAmountGrid.level++;
                    cash--;
                }
            }
        }

        /// <summary>
        /// Runs on the ageTime column.
        /// </summary>
        private void eggHardnessUpdater(PlayerIndex controlerID)
        {
            if (prevPad.DPad.Down == ButtonState.Released && GamePad.GetState(controlerID).DPad.Down == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y < -.85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y > -.85)
            {
                if (eggHardnessGrid.level > 0)
                {
                    eggHardnessGrid.level--;
                    cash++;
                }
            }

            if (prevPad.DPad.Up == ButtonState.Released && GamePad.GetState(controlerID).DPad.Up == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y > .85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y < .85)
            {
                if (cash < 1)
                {
                    noMoneyFlashTimer = 20;
                }
                else if (eggHardnessGrid.level < 8)
                {
                    eggHardnessGrid.level++;
                    cash--;
                }
            }
        }

        /// <summary>
        /// Runs on the hatchTime column.
        /// </summary>
        private void litterSizeUpdater(PlayerIndex controlerID)
        {
            if (prevPad.DPad.Down == ButtonState.Released && GamePad.GetState(controlerID).DPad.Down == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y < -.85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y > -.85)
            {
                if (numberInLitterGrid.level > 0)
                {
                    numberInLitterGrid.level--;
                    cash++;
                }
            }

            if (prevPad.DPad.Up == ButtonState.Released && GamePad.GetState(controlerID).DPad.Up == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y > .85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y < .85)
            {
                if (cash < 1)
                {
                    noMoneyFlashTimer = 20;
                }
                else if (numberInLitterGrid.level < 8)
                {
                    numberInLitterGrid.level++;
                    cash--;
                }
            }
        }

        /// <summary>
        /// Runs on the babeys column.
        /// </summary>
        private void ageingSpeedUpdater(PlayerIndex controlerID)
        {
            if (prevPad.DPad.Down == ButtonState.Released && GamePad.GetState(controlerID).DPad.Down == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y < -.85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y > -.85)
            {
                if (ageingSpeedGrid.level > 0)
                {
                    ageingSpeedGrid.level--;
                    cash++;
                }
            }

            if (prevPad.DPad.Up == ButtonState.Released && GamePad.GetState(controlerID).DPad.Up == ButtonState.Pressed ||
                    prevPad.ThumbSticks.Left.Y > .85 && GamePad.GetState(controlerID).ThumbSticks.Left.Y < .85)
            {
                if (cash < 1)
                {
                    noMoneyFlashTimer = 20;
                }
                else if (ageingSpeedGrid.level < 8)
                {
                    ageingSpeedGrid.level++;
                    cash--;
                }
            }
        }

        /// <summary>
        /// Besides painting, this call changes state: it counts down noMoneyFlashTimer once per
        /// call and resets fadeLevel to halfFade while the player is disconnected. How long the
        /// flash lasts therefore depends on how many Draw calls are made.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            switch (gender)
            {
                case Gender.neather:
                    // The symbol is drawn 310 px right of the corner, centred vertically on Y + 84
                    // by taking off half of its measured height.
                    spriteBatch.DrawString(game.bigXO_Font, "?", new Vector2(topLeftCorner.X + 310, topLeftCorner.Y + 84 - game.bigXO_Font.MeasureString("?").Y / 2), playerColor * fadeLevel);
                    break;
                case Gender.O:
                    spriteBatch.DrawString(game.bigXO_Font, "O", new Vector2(topLeftCorner.X + 310, topLeftCorner.Y + 84 - game.bigXO_Font.MeasureString("O").Y / 2), playerColor * fadeLevel);
                    break;
                case Gender.X:
                    spriteBatch.DrawString(game.bigXO_Font, "X", new Vector2(topLeftCorner.X + 310, topLeftCorner.Y + 84 - game.bigXO_Font.MeasureString("X").Y / 2), playerColor * fadeLevel);
                    break;
                default:
                    break;
            }

            //color colums
            switch (colorColum)
            {
                case ColorColum.Pink:
                    // The colour markers use screen coordinates that do not depend on
                    // topLeftCorner. Rows are 88 px apart, starting at y 8 for Pink (8, 96, 184
                    // ... 624 for LightSalmon), plus this player's colorOffset.
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 8), Color.White * fadeLevel);
                    break;
                case ColorColum.red:
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 96), Color.White * fadeLevel);
                    break;
                case ColorColum.orange:
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 184), Color.White * fadeLevel);
                    break;
                case ColorColum.yellow:
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 272), Color.White * fadeLevel);
                    break;
                case ColorColum.Green:
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 360), Color.White * fadeLevel);
                    break;
                case ColorColum.aqua:
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 448), Color.White * fadeLevel);
                    break;
                case ColorColum.Blue:
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 536), Color.White * fadeLevel);
                    break;
                case ColorColum.LightSalmon:
                    spriteBatch.DrawString(game.colorChoiseFont, "P" + playerNumber, new Vector2(530 + colorOffset.X, colorOffset.Y + 624), Color.White * fadeLevel);
                    break;
                default:
                    break;
            }

            turboAmountGrid.Draw(spriteBatch, fadeLevel);
            numberInLitterGrid.Draw(spriteBatch, fadeLevel);
            eggHardnessGrid.Draw(spriteBatch, fadeLevel);
            ageingSpeedGrid.Draw(spriteBatch, fadeLevel);

            // The cash figure shows white during the flash and gold otherwise. It is placed at x
            // 1040 whatever the panel corner is.
            if (noMoneyFlashTimer > 0)
            {
                noMoneyFlashTimer--;
                spriteBatch.DrawString(game.bigXO_Font, "$"+ game.createString(cash), new Vector2(1040, topLeftCorner.Y + 20), Color.White * fadeLevel);
            }
            else
            {
                spriteBatch.DrawString(game.bigXO_Font, "$" + game.createString(cash), new Vector2(1040, topLeftCorner.Y + 20), Color.Gold * fadeLevel);
            }

            spriteBatch.Draw(controlorImage, controlorRectangle, null, playerColor * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);

            switch(statusColum)
            {
                case StatusColum.disconected:
                    // Set here each frame, so a disconnected panel stays at half fade whatever
                    // setFadeLevel last set.
                    fadeLevel = halfFade;
                    break;
                case StatusColum.pressStart:
                    // This text is not multiplied by fadeLevel, so it stays fully visible. It is
                    // centred using the height of the font's "Press START" measurement.
                    spriteBatch.DrawString(game.menuFont, "Press A", new Vector2(topLeftCorner.X + 30, topLeftCorner.Y + 84 - game.menuFont.MeasureString("Press START").Y / 2), Color.White);
                    break;
                case StatusColum.inGame:
                    break;
                default:
                    break;
            }

            // One 200x200 highlight icon marks the selected column, 20 px above the panel's top
            // edge. On the status column it appears only for a joined player who is not yet ready.
            switch(colums)
            {
                case Colums.controlerStatus:
                    if (statusColum == StatusColum.inGame && !ready)
                    {
                        spriteBatch.Draw(iconImage, new Rectangle((int)topLeftCorner.X + 10, (int)topLeftCorner.Y - 20, 200, 200)
                                        , null, Color.White * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);
                    }
                    break;
                case Colums.X_or_O:
                    spriteBatch.Draw(iconImage, new Rectangle((int)topLeftCorner.X + 250, (int)topLeftCorner.Y - 20, 200, 200)
                                        , null, Color.White * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);
                    break;
                case Colums.color:
                    spriteBatch.Draw(iconImage, new Rectangle((int)topLeftCorner.X + 430, (int)topLeftCorner.Y - 20, 200, 200)
                                        , null, Color.White * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);
                    break;
                case Colums.speed:
                    spriteBatch.Draw(iconImage, new Rectangle((int)topLeftCorner.X + 575, (int)topLeftCorner.Y - 20, 200, 200)
                                        , null, Color.White * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);
                    break;
                case Colums.hatchTime:
                    spriteBatch.Draw(iconImage, new Rectangle((int)topLeftCorner.X + 655, (int)topLeftCorner.Y - 20, 200, 200)
                                        , null, Color.White * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);
                    break;
                case Colums.ageTime:
                    spriteBatch.Draw(iconImage, new Rectangle((int)topLeftCorner.X + 735, (int)topLeftCorner.Y - 20, 200, 200)
                                        , null, Color.White * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);
                    break;
                case Colums.babeys:
                    spriteBatch.Draw(iconImage, new Rectangle((int)topLeftCorner.X + 815, (int)topLeftCorner.Y - 20, 200, 200)
                                        , null, Color.White * fadeLevel, 0.0f, new Vector2(0, 0), SpriteEffects.None, 0.0f);
                    break;
                default:
                    break;
            }

            if (ready)
            {
                // Uses the same vertical centring as "Press A", shifted 5 px further right.
                spriteBatch.DrawString(game.menuFont, "READY", new Vector2(topLeftCorner.X + 35, topLeftCorner.Y + 84 - game.menuFont.MeasureString("Press START").Y / 2), Color.White * fadeLevel);
            }
        }

        /// <summary>
        /// Sets every level to 0 without giving any cash back, so the budget shrinks by the levels
        /// that were held.
        /// </summary>
        public void ZeroAllAbilitys()
        {
            turboAmountGrid.level = 0;
            numberInLitterGrid.level = 0;
            eggHardnessGrid.level = 0;
            ageingSpeedGrid.level = 0;
        }

        public int getTurbo()
        {
            return turboAmountGrid.level;
        }
        /// <summary>
        /// The level bought on the litter size grid (the hatchTime column), from 0 to 8.
        /// </summary>
        public int getNumOfStartingFighters()
        {
            return numberInLitterGrid.level;
        }
        public int getAgeingSpeed()
        {
            return ageingSpeedGrid.level;
        }
        public int getHardness()
        {
            return eggHardnessGrid.level;
        }

        /// <summary>
        /// Returns the panel to its disconnected, unready, faded-out start. Cash, ability levels,
        /// colour and gender are kept.
        /// </summary>
        public void Reset()
        {
            fadeLevel = 0f;
            colums = Colums.controlerStatus;
            statusColum = StatusColum.disconected;
            transState = TransitionState.fadeingIn;
            ready = false;
        }

        /// <summary>
        /// Lets the versus menu fade every panel together, except a player who has joined, whose
        /// fade StatusColumUpdate controls.
        /// </summary>
        public void setFadeLevel(float flevel)
        {
            if (statusColum != StatusColum.inGame)
            {
                fadeLevel = flevel;
            }
        }

        /// <summary>
        /// will skip the hoping thingy untill the players inventory is equal to targetCash
        /// </summary>
        /// <param name="targetCash"></param>
        public void setCash(int targetCash)
        {
            // The current budget is the unspent cash plus one point for each level held, because
            // each level cost exactly 1.
            int currentCash = cash + turboAmountGrid.level + numberInLitterGrid.level + eggHardnessGrid.level + ageingSpeedGrid.level;
            int deltaCash = targetCash - currentCash;

            ///now lets just pluse in the delta cash
            cash = cash + deltaCash;
        }

    }//end class
}//end space
