/*
 * Runs one round of the versus mode: a field of boxes that grows through CreateBox and
 * CreateRandomBox, up to four player ships, and, outside campaign mode, a fixed 3×3 board in the
 * middle whose cells only the side holding the turn can claim. Initialize has to run before
 * creatPlayer and LoadContent, since both use the game reference and objects it creates, and
 * Update and Draw expect all three to have run. Update and Draw read and change shared flags
 * (paused, winner, catGame, annihilationGame) that choose between play, the pause menu and the end
 * screens. Update drives timers, box claiming by ship overlap, ship bouncing and menu input, while
 * a throttled pass every 21 updates recounts O and X pieces and checks for a full board, three in
 * a row, or a side nearly wiped out. Draw paints the board, ships and overlays, and for an
 * annihilation it is Draw that records the winner.
 */
using System;
using EasyStorage;
using System.Xml.Serialization;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace extreamTTT
{
    /// <summary>
    /// Derives from Game but works through the Game1 passed to Initialize for content, input,
    /// fonts, sounds and screen size; its own Update and Draw take no GameTime, so every timer here
    /// counts calls, one per frame.
    /// </summary>
    public class Level_Versis : Microsoft.Xna.Framework.Game
    {
        public GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Game1 game;

        /// <summary>
        /// Field boxes, starting empty; CreateBox and CreateRandomBox replace the array with one a
        /// slot longer each time, so a reference to the old array does not see later boxes.
        /// </summary>
        public Box[] boxes;
        /// <summary>
        /// The nine centre board cells in row-major order, index 0 top-left to 8 bottom-right, as
        /// createCenterTTT lays them out; checkFor3inARow depends on that order.
        /// </summary>
        Box[] TTT_Boxes;
        /// <summary>
        /// Holds the three cells of the last line found by checkFor3inARow; its entries stay null
        /// until a line is found, and Draw reads it only while winner is set and annihilationGame
        /// is false.
        /// </summary>
        Box[] ThreeWinningBoxes;

        Random random;

        GameState gameState;

        /// <summary>
        /// Picked once in Initialize with each side 80 to 160; CreateRandomBox uses it only to
        /// bound random positions.
        /// </summary>
        Rectangle boxSize;
        Texture2D TTT;
        Texture2D guide;
        Texture2D PressHelp;
        Texture2D grayPausedBackGround;
        Rectangle TTT_Rectangel;
        Rectangle fullscreen;

        /// <summary>
        /// Highlighted pause-menu item; starts on contin each round.
        /// </summary>
        PausedMenu pausedMenuChoise;

        /// <summary>
        /// Frames left for the GO banner; counts down from 60 in Update and scales the banner's
        /// dark backdrop in Draw.
        /// </summary>
        int GO;

        /// <summary>
        /// Updated every frame whether paused or not, and drawn above the board and below the
        /// ships.
        /// </summary>
        TransportieManager transportieManager;

        public Box[] selectedBoxesList;

        Color backGroundColor;
        Progresbar progresBar;

        /// <summary>
        /// Always four slots, which shipBouncer and the campaign check index directly as 0 to 3.
        /// </summary>
        public Ship[] players;

        int numberOfPlayers;

        /// <summary>
        /// Nothing in this class sets it to true; only resuming from the pause menu clears it.
        /// </summary>
        public bool paused;

        /// <summary>
        /// The side allowed to claim centre cells; neather until the first switch.
        /// </summary>
        public Gender turn;

        /// <summary>
        /// Three screen positions for the turn letter, rerolled by SetTurnOXposition at the steps
        /// listed in TurnTimerSwitch.
        /// </summary>
        Vector2 turnVector1;
        Vector2 turnVector2;
        Vector2 turnVector3;
        /// <summary>
        /// turnTimer counts down by one per Update from turnTimerReset; at 0 the turn passes to the
        /// other side.
        /// </summary>
        int turnTimerReset;
        int turnTimer;

        public int numToMakeBigXO;

        /// <summary>
        /// Set to O or X by checkFor3inARow or by Draw's annihilation branch; neather means no
        /// winner yet, and only Initialize sets it back.
        /// </summary>
        public Gender winner;
        public bool catGame;
        /// <summary>
        /// Set and cleared by getCount; true once either side has stayed below 2 pieces for six
        /// counts in a row.
        /// </summary>
        public bool annihilationGame;

        public SoundManager soundManager;

        /// <summary>
        /// Reload value for rareUpDateCount; with 20 the throttled work in rareUpDate runs on one
        /// Update out of 21.
        /// </summary>
        int rareUpDateInit = 20;
        int rareUpDateCount;

        bool helpGuideOn;
        /// <summary>
        /// Draw calls left in which the press-for-help hint shows; decremented in Draw, not in
        /// Update.
        /// </summary>
        int helpGuideTimer;

        public Stats stats;

        /// <summary>
        /// Multiplies the alpha of the end-screen titles; Initialize sets it to 1.
        /// </summary>
        public float fadeLevel;

        /// <summary>
        /// Consecutive getCount calls in which at least one side had fewer than 2 pieces.
        /// </summary>
        int annihilationCounter;

        /// <summary>
        /// Makes the win sound and the ship unloading happen on a single Update.
        /// </summary>
        bool winningSoundPlayed;

        /// <summary>
        /// Sets up a graphics device manager and content root of its own, while LoadContent loads
        /// through game.Content instead.
        /// </summary>
        public Level_Versis()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Resets the round: timers, turn, flags, stats, the centre board and four placeholder
        /// ships. game is assigned first because the TransportieManager, createCenterTTT and the
        /// Progresbar all use it, and TTT_Rectangel must be set before createCenterTTT reads it.
        /// </summary>
        public void Initialize(Game1 g, int NumberOfPlayers)
        {
            game = g;

            // Full-screen rectangle for the help images, fixed at 1280×720 rather than read from
            // the back buffer.
            fullscreen = new Rectangle(0, 0, 1280, 720);

            transportieManager = new TransportieManager();
            transportieManager.Initialize(game);

            paused = false;
            pausedMenuChoise = PausedMenu.contin;

            // No side holds the turn at the start; the first switch, on the 961st Update, hands it
            // to O, and until then no ship can claim a centre cell.
            turn = Gender.neather;
            turnTimerReset = 960;
            turnTimer = turnTimerReset;
            turnVector1 = new Vector2(0, 0);
            turnVector2 = new Vector2(0, 0);
            turnVector3 = new Vector2(0, 0);
            numToMakeBigXO = 20;

            GO = 60;

            stats = new Stats();
            // Counts and highs start at 2, the threshold getCount tests against, so the highs
            // never read below 2; the first throttled count then overwrites the current counts.
            stats.numOf_O = stats.numOf_X = stats.highest_X = stats.highest_O = 2;

            numberOfPlayers = NumberOfPlayers;

            random = new Random();

            gameState = GameState.splashScreen;

            // Random.Next(81) gives 0 to 80, so each side lands between 80 and 160.
            boxSize = new Rectangle(0, 0, random.Next(81) + 80, 
                                    random.Next(81) + 80);
            // A 400×400 board at (440, 160), centred on a 1280×720 screen: 440 + 200 = 640 and 160
            // + 200 = 360.
            TTT_Rectangel = new Rectangle(440, 160, 400, 400);

            boxes = new Box[0];
            // Three empty slots, filled only when checkFor3inARow finds a line.
            ThreeWinningBoxes = new Box[3];

            createCenterTTT();

            winner = Gender.neather;
            catGame = false;
            annihilationGame = false;

            soundManager = new SoundManager();

            helpGuideOn = false;
            helpGuideTimer = 1800;

            fadeLevel = 1;

            winningSoundPlayed = false;

            // Every slot gets a Ship so the loops over players never meet null; creatPlayer later
            // replaces the ships taking part, and the loops act only on ships whose realPlayer is
            // true.
            players = new Ship[4];

            players[0] = new Ship();
            players[0].Initialize(false);
            players[1] = new Ship();
            players[1].Initialize(false);
            players[2] = new Ship();
            players[2].Initialize(false);
            players[3] = new Ship();
            players[3].Initialize(false);

            backGroundColor = new Color(0, 70, 90);

            progresBar = new Progresbar();
            progresBar.Initialize(game);
        }

        /// <summary>
        /// Builds the nine 100×100 centre cells at 1/8, 3/8 and 5/8 of the board rectangle in each
        /// direction. With the 400-pixel board at (440, 160) that gives x = 490, 590, 690 and y =
        /// 210, 310, 410, so the 300×300 grid sits 50 pixels inside each edge; the integer division
        /// is exact because 400 divides by 8. Cells are filled left to right, then top to bottom.
        /// </summary>
        void createCenterTTT()
        {
            TTT_Boxes = new Box[9];

            TTT_Boxes[0] = new Box();
            TTT_Boxes[0].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width / 8, 
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height / 8,
                                                        100, 100), false);
            TTT_Boxes[0].LoadContent();

            TTT_Boxes[1] = new Box();
            TTT_Boxes[1].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width * 3 / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height / 8,
                                                        100, 100), false);
            TTT_Boxes[1].LoadContent();

            TTT_Boxes[2] = new Box();
            TTT_Boxes[2].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width * 5 / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height / 8,
                                                        100, 100), false);
            TTT_Boxes[2].LoadContent();

            TTT_Boxes[3] = new Box();
            TTT_Boxes[3].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height * 3 / 8,
                                                        100, 100), false);
            TTT_Boxes[3].LoadContent();

            TTT_Boxes[4] = new Box();
            TTT_Boxes[4].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width * 3 / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height * 3 / 8,
                                                        100, 100), false);
            TTT_Boxes[4].LoadContent();

            TTT_Boxes[5] = new Box();
            TTT_Boxes[5].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width * 5 / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height * 3 / 8,
                                                        100, 100), false);
            TTT_Boxes[5].LoadContent();

            TTT_Boxes[6] = new Box();
            TTT_Boxes[6].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height * 5 / 8,
                                                        100, 100), false);
            TTT_Boxes[6].LoadContent();

            TTT_Boxes[7] = new Box();
            TTT_Boxes[7].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width * 3 / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height * 5 / 8,
                                                        100, 100), false);
            TTT_Boxes[7].LoadContent();

            TTT_Boxes[8] = new Box();
            TTT_Boxes[8].Initialize(game, new Rectangle(TTT_Rectangel.X + TTT_Rectangel.Width * 5 / 8,
                                                        TTT_Rectangel.Y + TTT_Rectangel.Height * 5 / 8,
                                                        100, 100), false);
            TTT_Boxes[8].LoadContent();
        }

        /// <summary>
        /// Needs Initialize first, since progresBar and soundManager are created there. The
        /// SpriteBatch is stored in a field, while Draw works with the one passed to it.
        /// </summary>
        public void LoadContent(SpriteBatch s)
        {
            spriteBatch = s;
            progresBar.LoadContent();
            TTT = game.Content.Load<Texture2D>("images/TTT");
            grayPausedBackGround = game.Content.Load<Texture2D>("images/blankWhiteBlock");
            guide = game.Content.Load<Texture2D>("images/gamePlayGuideAll");
            PressHelp = game.Content.Load<Texture2D>("images/pressStartForHelp");

            // soundManager is created in Initialize but only given the game and loaded here.
            soundManager.Initialize(game);
            soundManager.LoadContent();
        }

        /// <summary>
        /// Releases only the sound manager's content; ship content is released separately through
        /// unloadShips.
        /// </summary>
        public void UnloadContent()
        {
            soundManager.UnloadContent();
        }

        /// <summary>
        /// Replaces the placeholder at players[playerNumber] with a fully set-up ship and loads its
        /// content; playerNumber must be 0 to 3 or the array access throws. The level passes itself
        /// to the ship, and the remaining numbers go straight to Ship.Initialize.
        /// </summary>
        public void creatPlayer(int playerNumber, Gender OorX, PlayerIndex playerIndex, Color color,
                                int turbo, int numOfFighters, int eggHardness, int ageingSpeed)
        {
            players[playerNumber] = new Ship();
            players[playerNumber].Initialize(game, OorX, playerIndex, color, this, turbo, numOfFighters, 
                                             eggHardness, ageingSpeed);
            players[playerNumber].LoadContent();
        }

        /// <summary>
        /// Places each of the three turn letters at the screen centre, less half the measured size
        /// of "X", plus an independent random offset on each axis. random.Next(0, 300) - 150 gives
        /// -150 to 149, so with a 1280-wide buffer and an "X" 100 pixels wide, x lands between 440
        /// and 739. The size of "X" is used for both letters.
        /// </summary>
        public void SetTurnOXposition()
        {
            turnVector1.X = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                    game.countDownFont.MeasureString("X").X / 2 + random.Next(0, 300) - 150);
            turnVector1.Y = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                    game.countDownFont.MeasureString("X").Y / 2 + random.Next(0, 300) - 150);

            turnVector2.X = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                    game.countDownFont.MeasureString("X").X / 2 + random.Next(0, 300) - 150);
            turnVector2.Y = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                    game.countDownFont.MeasureString("X").Y / 2 + random.Next(0, 300) - 150);

            turnVector3.X = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                    game.countDownFont.MeasureString("X").X / 2 + random.Next(0, 300) - 150);
            turnVector3.Y = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                    game.countDownFont.MeasureString("X").Y / 2 + random.Next(0, 300) - 150);
        }

        /// <summary>
        /// One frame of the round. GO, the turn timer, transporters, box claiming and ship bouncing
        /// run every frame, paused or not; ship, box and centre-cell updates run only during play,
        /// and menu input is read otherwise. End handling and rareUpDate come after, so a winner
        /// that rareUpDate finds is acted on in the following frame.
        /// </summary>
        public void Update()
        {
            if (GO > 0)
            {
                GO--;
            }
            // Runs every frame, so the turn clock keeps ticking while paused and after the round
            // ends.
            TurnTimerSwitch();

            transportieManager.Update();

            // Ships are handled in index order, so when two ships reach a free box in the same
            // frame the lower index claims it.
            for (int a = 0; a < players.Length; a++)
            {
                if (players[a].realPlayer)
                {
                    boxSelection(players[a]);
                }
            }
            shipBouncer();


            // Play runs only while none of the pause or end flags is set; the GO countdown does
            // not hold it back.
            if (!paused && !catGame && !annihilationGame && winner == Gender.neather)
            {
                // Flips on every Update in which IsButtonDown reports Start, so how often it flips
                // depends on how that method treats a held button.
                if (game.IsButtonDown(Buttons.Start))
                {
                    helpGuideOn = !helpGuideOn;
                }
                for(int a = 0; a < boxes.Length; a++){
                    boxes[a].Update();
                }

                // In campaign mode the centre board is never updated, drawn, claimed or checked.
                if (!game.campaignMode)
                {
                    for (int a = 0; a < TTT_Boxes.Length; a++)
                    {
                        TTT_Boxes[a].Update();
                    }
                }

                for (int a = 0; a < players.Length; a++)
                {
                    if (players[a].realPlayer)
                    {
                        players[a].Update();
                    }
                }
            }else
            {
                    // This branch runs whenever play is halted, including after a win, cat or
                    // annihilation, so menu input is read then too. Down from toMenue wraps to
                    // contin and Up from contin wraps to toMenue; the ++ and -- steps rely on the
                    // PausedMenu values from contin to toMenue being consecutive.
                    if (game.MenuSelect_DOWN())
                    {
                        game.click2.Play(game.soundVolume, 0f, 0f);
                        if (pausedMenuChoise == PausedMenu.toMenue)
                            pausedMenuChoise = PausedMenu.contin;
                        else
                            pausedMenuChoise++;
                    }
                    if (game.MenuSelect_UP())
                    {
                        game.click2.Play(game.soundVolume, 0f, 0f);
                        if (pausedMenuChoise == PausedMenu.contin)
                            pausedMenuChoise = PausedMenu.toMenue;
                        else
                            pausedMenuChoise--;
                    }
                    // A acts on the highlighted item; after an ending, the A handling further down
                    // runs in the same frame as well.
                    if (game.IsButtonDown(Buttons.A))
                    {
                        if (pausedMenuChoise == PausedMenu.contin)
                        {
                            // Resuming restores music to the game's set volume.
                            MediaPlayer.Volume = game.musicVolume;
                            paused = false;
                        }
                        else if (pausedMenuChoise == PausedMenu.toMenue)
                        {
                            // Leaving for the menu marks all players unready, starts the menu
                            // fade-in and unloads the ships' content.
                            game.versisMenu.SetAllPlayersUnready();
                            game.versisMenu.FadeIn();
                            game.gameState = GameState.versisMenu;
                            unloadShips();
                        }
                        else if (pausedMenuChoise == PausedMenu.options)
                        {
                            game.gameState = GameState.options;
                            // The options menu's returnTo is set so it leads back to playingMulti.
                            game.optionsMenu.returnTo = GameState.playingMulti;
                        }
                    }
            }

            // Entered every frame once winner is set; only the first such frame plays the win
            // sound and unloads the ships.
            if (winner != Gender.neather)
            {
                if (!winningSoundPlayed)
                {
                    game.winningSound.Play(game.soundVolume, 0f, 0f);
                    winningSoundPlayed = true;
                    unloadShips();
                }
                if (game.IsButtonDown(Buttons.A))
                {
                    game.scoreScreen.Reset();
                    game.gameState = GameState.scorePage;
                    game.versisMenu.SetAllPlayersUnready();

                    if (game.campaignMode)
                    {
                        // Campaign gold is only awarded, and the next level only opened, when the
                        // winning side matches the gender of one of the real ships.
                        if (winner == players[0].GetGender() && players[0].realPlayer ||
                            winner == players[1].GetGender() && players[1].realPlayer ||
                            winner == players[2].GetGender() && players[2].realPlayer ||
                            winner == players[3].GetGender() && players[3].realPlayer)
                        {
                            game.campaignGold++;
                            game.campaignMapMenu.openNextLevel();
                        }

                        // Every controller gets the current gold, whether or not it just changed.
                        game.versisMenu.controler1.setCash(game.campaignGold);
                        game.versisMenu.controler2.setCash(game.campaignGold);
                        game.versisMenu.controler3.setCash(game.campaignGold);
                        game.versisMenu.controler4.setCash(game.campaignGold);
                    }
                }
            }

            // Covers all three endings, so cat and annihilation rounds also go to the score page
            // on A; after a win this repeats the same steps as above.
            if (winner != Gender.neather || catGame || annihilationGame)
            {
                if (game.IsButtonDown(Buttons.A))
                {
                    game.scoreScreen.Reset();
                    game.gameState = GameState.scorePage;
                    game.versisMenu.SetAllPlayersUnready();
                }
            }

            // In play the centre boxes were updated above; here they go on under a menu or ending.
            if (!game.campaignMode && (paused || catGame || annihilationGame || winner != Gender.neather))
            {
                for (int a = 0; a < TTT_Boxes.Length; a++)
                {
                    TTT_Boxes[a].Update();
                }
            }
            // Called last, every frame, paused or not.
            rareUpDate();
        }

        /// <summary>
        /// Unloads content for the ships whose realPlayer is true; the entries stay in players.
        /// </summary>
        void unloadShips()
        {
            for (int j = 0; j < players.Length; j++)
            {
                if (players[j].realPlayer)
                {
                    players[j].UnloadContent();
                }
            }
            
        }

        /// <summary>
        /// Throttles the heavier checks: when rareUpDateCount reaches 0 it reloads to 20 and does
        /// the work, so the work runs on the first call and then on every 21st. Each pass updates
        /// the progress bar, recounts pieces and, outside campaign mode, checks the board;
        /// checkForCat runs before checkFor3inARow, so a full board with a line on it sets both
        /// catGame and winner in the same pass.
        /// </summary>
        void rareUpDate()
        {
            if (rareUpDateCount > 0)
            {
                rareUpDateCount--;
            }
            else
            {
                rareUpDateCount = rareUpDateInit;

                progresBar.Update();
                getCount();

                if (!game.campaignMode)
                {
                    checkForCat();
                    checkFor3inARow();
                }
            }
        }

        /// <summary>
        /// Counts the owned centre cells; only when all nine have an owner other than neather does
        /// the round become a cat game. It never clears catGame.
        /// </summary>
        void checkForCat()
        {
            int spaceCount = 0;

            for (int i = 0; i < TTT_Boxes.Length; i++)
            {
                if (!(TTT_Boxes[i].ownerOorX == Gender.neather))
                {
                    spaceCount++;
                }
            }

            if (spaceCount >= 9)
            {
                catGame = true;
            }
        }

        /// <summary>
        /// Acts on the value before the decrement. The listed steps reroll the letter positions,
        /// closer together near the end (60, 30, 15, 10, 5), and 0 passes the turn. swithTurn sets
        /// the timer to 961, so the decrement lands on 960 and the next call rerolls at once.
        /// </summary>
        void TurnTimerSwitch()
        {
            switch (turnTimer)
            {
                case 960:
                    SetTurnOXposition();
                    break;
                case 840:
                    SetTurnOXposition();
                    break;
                case 720:
                    SetTurnOXposition();
                    break;
                case 600:
                    SetTurnOXposition();
                    break;
                case 480:
                    SetTurnOXposition();
                    break;
                case 360:
                    SetTurnOXposition();
                    break;
                case 240:
                    SetTurnOXposition();
                    break;
                case 120:
                    SetTurnOXposition();
                    break;
                case 60:
                    SetTurnOXposition();
                    break;
                case 30:
                    SetTurnOXposition();
                    break;
                case 15:
                    SetTurnOXposition();
                    break;
                case 10:
                    SetTurnOXposition();
                    break;
                case 5:
                    SetTurnOXposition();
                    break;
                case 0:
                    swithTurn();
                    break;
            }
            turnTimer--;
        }

        /// <summary>
        /// Tests the eight lines of the row-major board for each side: columns first, then rows,
        /// then the two diagonals. Every match overwrites winner and ThreeWinningBoxes, so when
        /// several lines are complete the last match in this order is kept; an O column 0-3-6
        /// together with an X column 2-5-8 leaves winner X. It never resets winner.
        /// </summary>
        void checkFor3inARow()
        {           
            if (TTT_Boxes[0].ownerOorX == Gender.O && TTT_Boxes[3].ownerOorX == Gender.O && TTT_Boxes[6].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[0];
                ThreeWinningBoxes[1] = TTT_Boxes[3];
                ThreeWinningBoxes[2] = TTT_Boxes[6];
            }
            if (TTT_Boxes[0].ownerOorX == Gender.X && TTT_Boxes[3].ownerOorX == Gender.X && TTT_Boxes[6].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[0];
                ThreeWinningBoxes[1] = TTT_Boxes[3];
                ThreeWinningBoxes[2] = TTT_Boxes[6];
            }
            if (TTT_Boxes[1].ownerOorX == Gender.O && TTT_Boxes[4].ownerOorX == Gender.O && TTT_Boxes[7].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[1];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[7];
            }
            if (TTT_Boxes[1].ownerOorX == Gender.X && TTT_Boxes[4].ownerOorX == Gender.X && TTT_Boxes[7].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[1];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[7];
            }
            if (TTT_Boxes[2].ownerOorX == Gender.O && TTT_Boxes[5].ownerOorX == Gender.O && TTT_Boxes[8].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[2];
                ThreeWinningBoxes[1] = TTT_Boxes[5];
                ThreeWinningBoxes[2] = TTT_Boxes[8];
            }
            if (TTT_Boxes[2].ownerOorX == Gender.X && TTT_Boxes[5].ownerOorX == Gender.X && TTT_Boxes[8].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[2];
                ThreeWinningBoxes[1] = TTT_Boxes[5];
                ThreeWinningBoxes[2] = TTT_Boxes[8];
            }
            if (TTT_Boxes[0].ownerOorX == Gender.O && TTT_Boxes[1].ownerOorX == Gender.O && TTT_Boxes[2].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[0];
                ThreeWinningBoxes[1] = TTT_Boxes[1];
                ThreeWinningBoxes[2] = TTT_Boxes[2];
            }
            if (TTT_Boxes[0].ownerOorX == Gender.X && TTT_Boxes[1].ownerOorX == Gender.X && TTT_Boxes[2].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[0];
                ThreeWinningBoxes[1] = TTT_Boxes[1];
                ThreeWinningBoxes[2] = TTT_Boxes[2];
            }
            if (TTT_Boxes[3].ownerOorX == Gender.O && TTT_Boxes[4].ownerOorX == Gender.O && TTT_Boxes[5].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[3];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[5];
            }
            if (TTT_Boxes[3].ownerOorX == Gender.X && TTT_Boxes[4].ownerOorX == Gender.X && TTT_Boxes[5].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[3];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[5];
            }
            if (TTT_Boxes[6].ownerOorX == Gender.O && TTT_Boxes[7].ownerOorX == Gender.O && TTT_Boxes[8].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[6];
                ThreeWinningBoxes[1] = TTT_Boxes[7];
                ThreeWinningBoxes[2] = TTT_Boxes[8];
            }
            if (TTT_Boxes[6].ownerOorX == Gender.X && TTT_Boxes[7].ownerOorX == Gender.X && TTT_Boxes[8].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[6];
                ThreeWinningBoxes[1] = TTT_Boxes[7];
                ThreeWinningBoxes[2] = TTT_Boxes[8];
            }
            if (TTT_Boxes[0].ownerOorX == Gender.O && TTT_Boxes[4].ownerOorX == Gender.O && TTT_Boxes[8].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[0];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[8];
            }
            if (TTT_Boxes[0].ownerOorX == Gender.X && TTT_Boxes[4].ownerOorX == Gender.X && TTT_Boxes[8].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[0];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[8];
            }
            if (TTT_Boxes[2].ownerOorX == Gender.O && TTT_Boxes[4].ownerOorX == Gender.O && TTT_Boxes[6].ownerOorX == Gender.O)
            {
                winner = Gender.O;
                ThreeWinningBoxes[0] = TTT_Boxes[2];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[6];
            }
            if (TTT_Boxes[2].ownerOorX == Gender.X && TTT_Boxes[4].ownerOorX == Gender.X && TTT_Boxes[6].ownerOorX == Gender.X)
            {
                winner = Gender.X;
                ThreeWinningBoxes[0] = TTT_Boxes[2];
                ThreeWinningBoxes[1] = TTT_Boxes[4];
                ThreeWinningBoxes[2] = TTT_Boxes[6];
            }
        }

        /// <summary>
        /// Restarts the turn timer at 961, one above the reset, because TurnTimerSwitch decrements
        /// right after calling this. From neather the turn goes to O, then alternates between O and
        /// X.
        /// </summary>
        public void swithTurn()
        {
            turnTimer = turnTimerReset + 1;
            if (turn == Gender.neather)
                turn = Gender.O;
            else if (turn == Gender.O)
                turn = Gender.X;
            else if (turn == Gender.X)
                turn = Gender.O;
        }

        /// <summary>
        /// Appends a field box at a random position, bounded so a box of boxSize fits within the
        /// back buffer, then draws a separate width and height of 80 to 160 for the box itself.
        /// Growing copies every existing reference into an array one slot longer.
        /// </summary>
        public void CreateRandomBox()
        {
            int x = random.Next(game.graphics.PreferredBackBufferWidth - boxSize.Width);
            int y = random.Next(game.graphics.PreferredBackBufferHeight - boxSize.Height);
            int boxListLength = boxes.Length;
            Box[] boxesTemp = boxes;
            boxes = new Box[boxListLength + 1];
            for (int i = 0; i < boxListLength; i++)
            {
                boxes[i] = boxesTemp[i];
            }
            boxes[boxListLength] = new Box();
            boxes[boxListLength].Initialize(game, new Rectangle(x, y, random.Next(81) + 80,
                                                                random.Next(81) + 80), true);
            boxes[boxListLength].LoadContent();
        }

        /// <summary>
        /// Appends a field box with the given bounds, used as given, growing boxes by one the same
        /// way CreateRandomBox does.
        /// </summary>
        public void CreateBox(int X, int Y, int width, int height)
        {
            int boxListLength = boxes.Length;
            Box[] boxesTemp = boxes;
            boxes = new Box[boxListLength + 1];
            for (int i = 0; i < boxListLength; i++)
            {
                boxes[i] = boxesTemp[i];
            }
            boxes[boxListLength] = new Box();
            boxes[boxListLength].Initialize(game, new Rectangle(X, Y, width, height), true);
            boxes[boxListLength].LoadContent();
        }

        /// <summary>
        /// A ship touching a free box claims it with its colour and ID; a box held by another ship
        /// is left alone. Only the holding ship frees a box, once it no longer touches it. Centre
        /// cells also need the turn to match the ship's gender, so when the turn passes, the
        /// holder's cell falls into the else branch and is freed.
        /// </summary>
        void boxSelection(Ship player)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                if (player.colides(boxes[i].GetRect()))
                {
                    if (!boxes[i].selected)
                    {
                        boxes[i].select(player.GetColor(), player.playerID);
                    }
                }
                else
                {
                    if (boxes[i].selector == player.playerID)
                        boxes[i].deSelect();
                }
            }

            if (!game.campaignMode)
            {
                for (int i = 0; i < TTT_Boxes.Length; i++)
                {
                    if (player.colides(TTT_Boxes[i].GetRect()) && turn == player.GetGender())
                    {
                        if (!TTT_Boxes[i].selected )
                        {
                            TTT_Boxes[i].select(player.GetColor(), player.playerID);
                        }
                    }
                    else
                    {
                        if (TTT_Boxes[i].selector == player.playerID)
                            TTT_Boxes[i].deSelect();
                    }
                }
            }
        }

        /// <summary>
        /// Checks each of the six pairs of real ships once. On contact the ship carrying fewer
        /// transporters is bounced by the one carrying more; ship 0 with 5 and ship 2 with 3 calls
        /// players[2].BounceMe(players[0]). Equal counts bounce neither.
        /// </summary>
        void shipBouncer()
        {
            if (players[0].realPlayer)
            {
                if (players[1].realPlayer)
                {
                    if (players[0].colides(players[1]))
                    {
                        if (players[0].GetNumOfTransporties() > players[1].GetNumOfTransporties())
                        {
                            players[1].BounceMe(players[0]);
                        }
                        else if (players[0].GetNumOfTransporties() < players[1].GetNumOfTransporties())
                        {
                            players[0].BounceMe(players[1]);
                        }
                    }
                }

                if (players[2].realPlayer)
                {
                    if (players[0].colides(players[2]))
                    {
                        if (players[0].GetNumOfTransporties() > players[2].GetNumOfTransporties())
                        {
                            players[2].BounceMe(players[0]);
                        }
                        else if (players[0].GetNumOfTransporties() < players[2].GetNumOfTransporties())
                        {
                            players[0].BounceMe(players[2]);
                        }
                    }
                }

                if (players[3].realPlayer)
                {
                    if (players[0].colides(players[3]))
                    {
                        if (players[0].GetNumOfTransporties() > players[3].GetNumOfTransporties())
                        {
                            players[3].BounceMe(players[0]);
                        }
                        else if (players[0].GetNumOfTransporties() < players[3].GetNumOfTransporties())
                        {
                            players[0].BounceMe(players[3]);
                        }
                    }
                }
            }

            if (players[1].realPlayer)
            {
                if (players[2].realPlayer)
                {
                    if (players[1].colides(players[2]))
                    {
                        if (players[1].GetNumOfTransporties() > players[2].GetNumOfTransporties())
                        {
                            players[2].BounceMe(players[1]);
                        }
                        else if (players[1].GetNumOfTransporties() < players[2].GetNumOfTransporties())
                        {
                            players[1].BounceMe(players[2]);
                        }
                    }
                }

                if (players[3].realPlayer)
                {
                    if (players[1].colides(players[3]))
                    {
                        if (players[1].GetNumOfTransporties() > players[3].GetNumOfTransporties())
                        {
                            players[3].BounceMe(players[1]);
                        }
                        else if (players[1].GetNumOfTransporties() < players[3].GetNumOfTransporties())
                        {
                            players[1].BounceMe(players[3]);
                        }
                    }
                }
            }

            if (players[2].realPlayer)
            {
                if (players[3].realPlayer)
                {
                    if (players[2].colides(players[3]))
                    {
                        if (players[2].GetNumOfTransporties() > players[3].GetNumOfTransporties())
                        {
                            players[3].BounceMe(players[2]);
                        }
                        else if (players[2].GetNumOfTransporties() < players[3].GetNumOfTransporties())
                        {
                            players[2].BounceMe(players[3]);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Draws back to front: turn letters, field boxes, centre cells, the board image,
        /// transporters, ships, then the GO banner and any end or pause overlay. The annihilation
        /// branch also sets winner, which Update acts on in the next frame.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Three copies of the turn letter in grey, black and near-black at the positions from
            // SetTurnOXposition; nothing is drawn while turn is neather.
            if (!game.campaignMode)
            {
                if (turn == Gender.O)
                {
                    spriteBatch.DrawString(game.countDownFont, "O", turnVector1,
                                Color.Gray);
                    spriteBatch.DrawString(game.countDownFont, "O", turnVector2,
                                Color.Black);
                    spriteBatch.DrawString(game.countDownFont, "O", turnVector3,
                                new Color(30, 30, 30));
                }
                else if (turn == Gender.X)
                {
                    spriteBatch.DrawString(game.countDownFont, "X", turnVector1,
                                Color.Gray);
                    spriteBatch.DrawString(game.countDownFont, "X", turnVector2,
                               Color.Black);
                    spriteBatch.DrawString(game.countDownFont, "X", turnVector3,
                               new Color(30, 30, 30));
                }
            }

            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Draw(spriteBatch);
            }

            if (!game.campaignMode)
            {
                for (int i = 0; i < TTT_Boxes.Length; i++)
                {
                    TTT_Boxes[i].Draw(spriteBatch);
                }
            }

            // The board image is drawn after the cells, so it lies on top of them.
            if(!game.campaignMode)
                spriteBatch.Draw(TTT, TTT_Rectangel, Color.White);

            transportieManager.Draw(spriteBatch);

            for (int i = 0; i < players.Length; i++)
            {
                if (players[i].realPlayer)
                {
                    players[i].Draw(spriteBatch);
                }
            }
            // The backdrop's alpha is GO / 60 × 0.33, fading from 0.33 towards 0; at GO = 30 it is
            // 0.165. The rectangle from -1000 to 4000 covers the whole screen.
            if (GO > 0)
            {
                int GOx = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                        game.countDownFont.MeasureString("GO").X / 2);
                int GOy = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                        game.countDownFont.MeasureString("GO").Y / 2);
                spriteBatch.Draw(grayPausedBackGround, new Rectangle(-1000, -1000, 5000, 5000),
                        new Color(0,0,0) * (GO / 60f) * 0.33f);
                spriteBatch.DrawString(game.countDownFont, "GO", new Vector2(GOx, GOy), Color.White);
            }

            // The !annihilationGame check keeps this overlay, which reads ThreeWinningBoxes, off
            // when winner was set by the annihilation branch below.
            if (winner != Gender.neather && !annihilationGame)
            {
                annihilationGame = false;
                spriteBatch.Draw(grayPausedBackGround, new Rectangle(-1000, -1000, 5000, 5000),
                                new Color(0, 0, 0) * 0.5f);
                ThreeWinningBoxes[0].WinnersDraw(spriteBatch);
                ThreeWinningBoxes[1].WinnersDraw(spriteBatch);
                ThreeWinningBoxes[2].WinnersDraw(spriteBatch);

                int xx = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                        game.bigXO_Font.MeasureString("3 IN-A-ROW").X / 2);
                int yy = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                        game.bigXO_Font.MeasureString("3 IN-A-ROW").Y / 2) - 200;
                spriteBatch.DrawString(game.bigXO_Font, "3 IN-A-ROW", new Vector2(xx, yy), Color.White * fadeLevel);
            }
            // Shades the screen, draws all nine cells through WinnersDraw, then shades again so
            // the cells sit dimmed under the CAT title.
            if (catGame)
            {
                spriteBatch.Draw(grayPausedBackGround, new Rectangle(-1000, -1000, 5000, 5000),
                                new Color(0, 0, 0) * 0.5f);

                TTT_Boxes[0].WinnersDraw(spriteBatch);
                TTT_Boxes[1].WinnersDraw(spriteBatch);
                TTT_Boxes[2].WinnersDraw(spriteBatch);
                TTT_Boxes[3].WinnersDraw(spriteBatch);
                TTT_Boxes[4].WinnersDraw(spriteBatch);
                TTT_Boxes[5].WinnersDraw(spriteBatch);
                TTT_Boxes[6].WinnersDraw(spriteBatch);
                TTT_Boxes[7].WinnersDraw(spriteBatch);
                TTT_Boxes[8].WinnersDraw(spriteBatch);

                spriteBatch.Draw(grayPausedBackGround, new Rectangle(-1000, -1000, 5000, 5000),
                                new Color(0, 0, 0) * 0.5f);

                int xx = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                        game.bigXO_Font.MeasureString("CAT").X / 2);
                int yy = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                        game.bigXO_Font.MeasureString("CAT").Y / 2) - 200;
                spriteBatch.DrawString(game.bigXO_Font, "CAT", new Vector2(xx, yy), Color.White * fadeLevel);
            }
            // The title sits 300 pixels above centre; the side with more pieces in stats is named
            // 150 pixels above centre and recorded as winner. On a tie no side is named and winner
            // is not set here.
            if (annihilationGame)
            {
                spriteBatch.Draw(grayPausedBackGround, new Rectangle(-1000, -1000, 5000, 5000),
                                new Color(0, 0, 0) * 0.5f);

                int xx = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                        game.bigXO_Font.MeasureString("Annihilation!").X / 2);
                int yy = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                        game.bigXO_Font.MeasureString("Annihilation!").Y / 2) - 300;
                spriteBatch.DrawString(game.bigXO_Font, "Annihilation!", new Vector2(xx, yy), Color.White * fadeLevel);

                if(stats.numOf_O != stats.numOf_X)
                {
                    if (stats.numOf_O < stats.numOf_X)
                    {
                        xx = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                            game.bigXO_Font.MeasureString("Xs WIN!").X / 2);
                        yy = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                            game.bigXO_Font.MeasureString("Xs WIN!").Y / 2) - 150;
                        spriteBatch.DrawString(game.bigXO_Font, "Xs WIN!", new Vector2(xx, yy), Color.White * fadeLevel);
                        winner = Gender.X;
                    }
                    if (stats.numOf_O > stats.numOf_X)
                    {
                        xx = (int)(game.graphics.PreferredBackBufferWidth / 2 -
                            game.bigXO_Font.MeasureString("Os WIN!").X / 2);
                        yy = (int)(game.graphics.PreferredBackBufferHeight / 2 -
                            game.bigXO_Font.MeasureString("Os WIN!").Y / 2) - 150;
                        spriteBatch.DrawString(game.bigXO_Font, "Os WIN!", new Vector2(xx, yy), Color.White * fadeLevel);
                        winner = Gender.O;
                    }
                }
            }
            // Pause menu of three items 150 pixels apart, the highlighted one white and the others
            // grey.
            if (paused)
            {
                spriteBatch.Draw(grayPausedBackGround, new Rectangle(-1000, -1000, 5000, 5000),
                                new Color(0, 0, 0) * 0.5f);

                int xx = (int)(game.graphics.PreferredBackBufferWidth / 2 - 
                        game.bigXO_Font.MeasureString("continue").X / 2);
                int yy = (int)(game.graphics.PreferredBackBufferHeight / 2 - 
                        game.bigXO_Font.MeasureString("continue").Y / 2) - 150;
                if (pausedMenuChoise == PausedMenu.contin)
                    spriteBatch.DrawString(game.bigXO_Font, "continue", new Vector2(xx, yy),
                            Color.White);
                else
                    spriteBatch.DrawString(game.bigXO_Font, "continue", new Vector2(xx, yy),
                            Color.Gray);

                xx = (int)(game.graphics.PreferredBackBufferWidth / 2 - 
                        game.bigXO_Font.MeasureString("options").X / 2);
                yy = (int)(game.graphics.PreferredBackBufferHeight / 2 - 
                        game.bigXO_Font.MeasureString("options").Y / 2);
                if (pausedMenuChoise == PausedMenu.options)
                    spriteBatch.DrawString(game.bigXO_Font, "options", new Vector2(xx, yy),
                            Color.White);
                else
                    spriteBatch.DrawString(game.bigXO_Font, "options", new Vector2(xx, yy),
                            Color.Gray);
                xx = (int)(game.graphics.PreferredBackBufferWidth / 2 - 
                        game.bigXO_Font.MeasureString("menu").X / 2);
                yy = (int)(game.graphics.PreferredBackBufferHeight / 2 - 
                        game.bigXO_Font.MeasureString("menu").Y / 2) + 150;
                if (pausedMenuChoise == PausedMenu.toMenue)
                    spriteBatch.DrawString(game.bigXO_Font, "menu", new Vector2(xx, yy),
                            Color.White);
                else
                    spriteBatch.DrawString(game.bigXO_Font, "menu", new Vector2(xx, yy),
                            Color.Gray);
            }
            // The progress bar and the help images appear only during play.
            if (!paused && !catGame && !annihilationGame && winner == Gender.neather)
            {
                progresBar.Draw(spriteBatch);

                if (helpGuideOn)
                {
                    spriteBatch.Draw(guide, fullscreen, Color.White * 0.75f);
                }
                else
                {
                    // helpGuideTimer counts Draw calls in play without the guide open, so the hint
                    // shows for the first 1800 of them and then not again this round.
                    if(helpGuideTimer > 0)
                    {
                        helpGuideTimer--;
                        spriteBatch.Draw(PressHelp, fullscreen, game.unselectedWordColor * 0.5f);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the boxes the given ship holds, field boxes first and then centre cells, the
        /// latter only outside campaign mode; the list is empty if the ship holds none.
        /// </summary>
        public List<Box> creatSelectedBoxesList(PlayerIndex shipID)
        {
            List<Box> retList = new List<Box>();

            for(int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].selected && boxes[i].selector == shipID)
                {
                    retList.Add(boxes[i]);
                }
            }

            if (!game.campaignMode)
            {
                for (int i = 0; i < TTT_Boxes.Length; i++)
                {
                    if (TTT_Boxes[i].selected && TTT_Boxes[i].selector == shipID)
                    {
                        retList.Add(TTT_Boxes[i]);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Totals each side's pieces: the O and X counts in field boxes plus the transporters
        /// carried by real ships of that gender; centre cells are not counted. Each call with
        /// either side below 2 adds one to annihilationCounter, and the sixth such call in a row
        /// sets annihilationGame. Since rareUpDate calls this once every 21 Updates, that is 105
        /// Updates after the first low count.
        /// </summary>
        public void getCount()
        {
            int X_count = 0;
            int O_count = 0;

            for (int i = 0; i < boxes.Length; i++)
            {
                O_count += boxes[i].numberOfO;
                X_count += boxes[i].numberOfX;
            }

            for (int i = 0; i < players.Length; i++)
            {
                if (players[i].realPlayer)
                {
                    if (players[i].GetGender() == Gender.O)
                    {
                        O_count += players[i].GetNumOfTransporties();
                    }
                    else if (players[i].GetGender() == Gender.X)
                    {
                        X_count += players[i].GetNumOfTransporties();
                    }
                }
            }

            stats.numOf_O = O_count;
            stats.numOf_X = X_count;
            // highest_O and highest_X only ever rise.
            if (O_count > stats.highest_O)
                stats.highest_O = O_count;
            if (X_count > stats.highest_X)
                stats.highest_X = X_count;
            if (stats.numOf_X < 2 || 
                stats.numOf_O < 2)
            {
                annihilationCounter++;
                if (annihilationCounter > 5)
                    annihilationGame = true;
            }
            else
            {
                // A count with both sides at 2 or more clears the flag and the counter, so
                // annihilationGame is dropped again once a side recovers.
                annihilationGame = false;
                annihilationCounter = 0;
            }
        }
    }
}
