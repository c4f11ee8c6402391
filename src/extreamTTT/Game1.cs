/*
 * Runs the game as a state machine over gameState. Initialize builds every menu, the background
 * world, the fader and the camera, and LoadContent loads fonts, sounds, the intro video and a
 * cache of number strings. Each frame, Update and Draw hand control to whichever screen gameState
 * names. Startup goes loadSaves, then splashScreen for the intro video, then mainMenu; leaving the
 * splash screen opens the storage prompt, whose selection sets flags that later Updates use to
 * read the options and campaign files. Update stores each pad's state after the screen has run, so
 * IsButtonDown and the MenuSelect methods can detect new presses, and any exception escaping
 * Update becomes text that Draw prints over the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using X2DPE;
using EasyStorage;
using System.IO;

namespace extreamTTT
{
    /// <summary>
    /// Menus and levels get this instance through their Initialize calls, so the public fields
    /// below are the state they share: fonts, sounds, volumes, pad snapshots and the current
    /// gameState.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Must be created in the constructor, because XNA creates the graphics device from it
        /// before Initialize runs.
        /// </summary>
        public GraphicsDeviceManager graphics;
        /// <summary>
        /// Created in LoadContent and handed to the versus level in CreatVersisGame, so one batch
        /// serves every screen.
        /// </summary>
        public SpriteBatch spriteBatch;

        /// <summary>
        /// Initialized in Initialize, then updated and drawn by hand, but only while gameState is
        /// playingMulti.
        /// </summary>
        public ParticleComponent particleComponent;

        /// <summary>
        /// Picks which menu's highLightedMap CreatVersisGame reads: campaignMapMenu when true,
        /// mapMenu when false.
        /// </summary>
        public bool campaignMode = false;
        /// <summary>
        /// Set by PromptMe to the device it adds to Components; the file loaders and savers go
        /// through SaveGlobal.SaveDevice instead.
        /// </summary>
        private IAsyncSaveDevice saveDevice;

        /// <summary>
        /// Stays null until CreatVersisGame runs, and Update and Draw call it without a check in
        /// playingMulti, so that state may only be entered after a game has been created.
        /// </summary>
        public Level_Versis level_Multi;
        public MainMenu mainMenu;
        public VersisMenu versisMenu;
        public MapMenu mapMenu;
        public SoundMenu soundsMenu;
        public ScoreScreen scoreScreen;
        public OptionsMenu optionsMenu;
        public CampaignMapMenu campaignMapMenu;

        Random random;

        /// <summary>
        /// These pad states are taken at the end of each Update. prevPad and prevPad1 both read
        /// PlayerIndex.One; the input helpers in this class compare prevPad1 through prevPad4 with
        /// the live state.
        /// </summary>
        public GamePadState prevPad;
        public GamePadState prevPad1;
        public GamePadState prevPad2;
        public GamePadState prevPad3;
        public GamePadState prevPad4;

        /// <summary>
        /// Set to loadSaves in Initialize; menus change it to move between screens.
        /// </summary>
        public GameState gameState;
        /// <summary>
        /// Built with the value 3 in Initialize, and StartFadeIn is called when play starts from
        /// pressAtoStart.
        /// </summary>
        public CounterDownR fader;
        public SoundType soundType;

        public SpriteFont menuFont;
        public SpriteFont colorChoiseFont;

        public SpriteFont bigXO_Font;
        public SpriteFont countDownFont;

        /// <summary>
        /// Spans the whole 1280x720 back buffer and is updated and drawn behind most menu screens.
        /// </summary>
        public Box backGoundWorld;

        public SoundEffect screenTransistion;
        public SoundEffect click1;
        public SoundEffect click2;
        public SoundEffect sadClick;
        public SoundEffect winningSound;

        /// <summary>
        /// Clear color at the start of every Draw.
        /// </summary>
        Color backgroundColor = new Color(30,30,30);
        /// <summary>
        /// Only the red channel changes. Each Update moves it one step and reverses at exactly 255
        /// or 155. PaleVioletRed starts at red 219, so it climbs to 255, falls to 155, climbs
        /// again, and never leaves that range.
        /// </summary>
        public Color unselectedWordColor = Color.PaleVioletRed;


        public Song music;
        public int campaignGold = 0;
        /// <summary>
        /// Created in Initialize; its Transform goes to the single SpriteBatch.Begin in Draw, and
        /// Wave rewrites its Zoom every frame.
        /// </summary>
        public Camera camera;
        /// <summary>
        /// The camera's follow target. Initialize puts it at (50000, 50000), but each Update moves
        /// it back to the screen center (640, 360).
        /// </summary>
        public GameplayObject playerObject;
        /// <summary>
        /// zoom1 and zoom2 are the phases of two sine wobbles, and zoom3 is a zoom offset that Wave
        /// steps toward a per-screen target.
        /// </summary>
        public float zoom1 = 0;
        public float zoom2 = 0;
        public float zoom3 = 0;

        /// <summary>
        /// Loaded in LoadContent and played on the splash screen; the player is disposed and set to
        /// null once the video ends.
        /// </summary>
        private Video video;
        private VideoPlayer player;
        private Texture2D videoTexture;

        /// <summary>
        /// Holds the decimal text of every integer from minString up to maxString - 1, so
        /// createString hands back a stored string instead of building a new one each frame.
        /// </summary>
        public List<string> stringNumbers = new List<string>();
        int minString = -1;
        int maxString = 5000;

        /// <summary>
        /// Distinct wrapped exception texts caught by Update. Draw shows only the first one, and
        /// errors gains 16 each time a new text is added.
        /// </summary>
        public List<string> code4s = new List<string>();
        public List<int> errors = new List<int>();


        /// <summary>
        /// Creating the GraphicsDeviceManager here lets XNA build the device before Initialize. The
        /// particle component is not added to Components here; Update and Draw drive it directly.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            particleComponent = new ParticleComponent(this);

        }

        /// <summary>
        /// Either +1 or -1; it is the step applied to unselectedWordColor.R each frame.
        /// </summary>
        int unselectedWordColorDirestion = 1;
        
        /// <summary>
        /// These defaults hold until the options file is read. screenSize feeds the camera zoom in
        /// Wave as (screenSize - 25) / 1000, so the default 0 shrinks the zoom by 0.025.
        /// </summary>
        public float musicVolume = 0.50f;
        public float soundVolume = .75f;
        public float screenSize = 0f;
        /// <summary>
        /// Set by the DeviceSelected handler in PromptMe. Update clears each flag only after it
        /// sees a non-null SaveGlobal.SaveDevice, so each file is read once per selection.
        /// </summary>
        bool needOptionsLoaded = false;
        bool needLevelsLoaded = false;

        /// <summary>
        /// Offsets x by minString to index the cache. With minString -1, x = 0 gives index 1 and
        /// "0". x = 4999 gives index 5000, the last of 5001 entries, while x = 5000 or x = -2 fall
        /// outside and use ToString. Before LoadContent fills the list, every call uses ToString.
        /// </summary>
        public string createString(int x)
        {
            int index = x - minString;
            if (index >= 0 && index < stringNumbers.Count)
                return stringNumbers[index];
            else
                return x.ToString();
        }

        /// <summary>
        /// Everything here runs before base.Initialize, which is where XNA calls LoadContent, so
        /// every menu and the fader exist before their LoadContent calls.
        /// </summary>
        protected override void Initialize()
        {


            // The gamer services component is registered first, so the framework updates it each
            // frame along with the storage device that PromptMe adds later.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));



            // The 1280x720 size set here is reused by the background box, the splash video
            // rectangle and the camera-follow point in Update.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();


            mainMenu = new MainMenu();
            mainMenu.Initialize(this);
            versisMenu = new VersisMenu();
            versisMenu.Initialize(this);
            mapMenu = new MapMenu();
            mapMenu.Initialize(this);
            campaignMapMenu = new CampaignMapMenu();
            campaignMapMenu.Initialize(this);
            soundsMenu = new SoundMenu();
            soundsMenu.Initialize(this);
            scoreScreen = new ScoreScreen();
            scoreScreen.Initialize(this);
            optionsMenu = new OptionsMenu();
            optionsMenu.Initialize(this);
            
            backGoundWorld = new Box();
            // The last argument is passed as true; the rectangle covers the full back buffer, and
            // the box's content is loaded right away instead of in LoadContent.
            backGoundWorld.Initialize(this, new Rectangle(0, 0, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight), true);
            backGoundWorld.LoadContent();
            
            fader = new CounterDownR();
            fader.Initialize(this, 3);

            random = new Random();

            // The first Update starts the music at volume 0 and moves straight on to the splash
            // screen.
            gameState = GameState.loadSaves;
            soundType = SoundType.voices;
            particleComponent.Initialize();

            // Uses half the viewport size, (640, 360) at this resolution, together with a zero
            // vector and the values 1 and 0.
            camera = new Camera(GraphicsDevice.Viewport, new Vector2(0, 0), new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), 1, 0);
            playerObject = new GameplayObject();
            // This far-off start is overwritten by the first Update, which moves the object to the
            // screen center.
            playerObject.Position = new Vector2(50000, 50000);
            base.Initialize();

        }

        /// <summary>
        /// XNA calls this from base.Initialize, after the menus above exist, so each can load its
        /// own assets with the content manager set up in the constructor.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            menuFont = Content.Load<SpriteFont>("MenuFont");
            bigXO_Font = Content.Load<SpriteFont>("bigXO_Font");
            colorChoiseFont = Content.Load<SpriteFont>("colorChoiseFont");
            countDownFont = Content.Load<SpriteFont>("CountDownTimer");
            screenTransistion = Content.Load<SoundEffect>("sounds/swish");
            music = Content.Load<Song>("sounds/music");
            click1 = Content.Load<SoundEffect>("sounds/click1");
            click2 = Content.Load<SoundEffect>("sounds/click2");
            sadClick = Content.Load<SoundEffect>("sounds/sadBeep");
            winningSound = Content.Load<SoundEffect>("sounds/score");


            fader.LoadContent();
            mainMenu.LoadContent();
            versisMenu.LoadContent();
            mapMenu.LoadContent();
            campaignMapMenu.LoadContent();
            soundsMenu.LoadContent();
            scoreScreen.LoadContent();
            // The video and its player are ready here, but playback begins only when Update
            // reaches splashScreen.
            video = Content.Load<Microsoft.Xna.Framework.Media.Video>("videos/intro");

            player = new Microsoft.Xna.Framework.Media.VideoPlayer();
            // Runs i from -1 to 4999, so stringNumbers[k] holds (k - 1) as text, which is the
            // index rule createString undoes.
            for(int i = minString; i< maxString; i++)
            {
                stringNumbers.Add(i.ToString());
            }
            
            backGoundWorld.MakeAdultFighter(Gender.O, new Vector2(-1, -1), Color.Blue, 0, 0 );
            
        }
      
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Called once, when the intro video ends. It registers a SharedSaveDevice as a component
        /// and asks the player to pick storage. Cancel and disconnect answer with Response Nothing,
        /// so neither event asks for a follow-up. The selection handler does no file work itself;
        /// it only stores the device and raises the two load flags for Update.
        /// </summary>
        public void PromptMe()
        {
            Language[] supportedLanguages = new Language[] 
                { 
                    Language.English,
                    Language.French, 
                    Language.German,
                    Language.Italian, 
                    Language.Japanese,
                    Language.Spanish
                };
            // The supported languages are set before the save device is created.
            EasyStorageSettings.SetSupportedLanguages(supportedLanguages);
            SharedSaveDevice saveDevice = new SharedSaveDevice();
            // Added to Components so the framework updates it each frame along with the rest of
            // the game.
            Components.Add(saveDevice);
            this.saveDevice = saveDevice;

            saveDevice.DeviceSelectorCanceled += (s, e) => e.Response = SaveDeviceEventResponse.Nothing;

            saveDevice.DeviceDisconnected += (s, e) => e.Response = SaveDeviceEventResponse.Nothing;

            // Bring up the storage selection prompt
            saveDevice.PromptForDevice();
          

            // Called whenever the user chooses a storage device
            saveDevice.DeviceSelected += (s, e) =>
            {
                // Store the device
                SaveGlobal.SaveDevice = (SaveDevice)s;

                // Update reads both files on its next frame; the handler itself stays short.
                needOptionsLoaded = true;
                needLevelsLoaded = true;
             
            };
        }
        
        /// <summary>
        /// The whole body sits in one try, so an exception becomes on-screen text instead of ending
        /// the game. The order matters: pending save files are read first, then the color pulse,
        /// the state dispatch, the pad snapshot and the camera update.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            try
            {

                // Reads one value per line, in the order SaveOptions writes them: screenSize,
                // soundVolume, musicVolume. A short file leaves the later values at their
                // defaults, and a bad line throws inside the inner try, so earlier values stay set
                // and the rest keep their defaults.
                if (needOptionsLoaded)
                {
                    try
                    {
                        List<string> items = new List<string>();
                        if (SaveGlobal.SaveDevice != null)
                        {
                            // The flag is cleared before the read, so a missing or failing file is
                            // tried only once rather than every frame.
                            needOptionsLoaded = false;
                            if (SaveGlobal.SaveDevice.FileExists(SaveGlobal.containerName, SaveGlobal.fileName_options))
                            {
                                // The parsing below reads items right after Load returns, so it
                                // needs the callback to have filled the list by then.
                                SaveGlobal.SaveDevice.Load(SaveGlobal.containerName, SaveGlobal.fileName_options,
                                (stream) =>
                                {
                                    using (StreamReader sr = new StreamReader(stream))
                                    {
                                        while (!sr.EndOfStream)
                                        {
                                            items.Add(sr.ReadLine());
                                        }

                                    }

                                }
                                );
                            }

                            // float.Parse and the ToString calls in SaveOptions both use the
                            // current culture, so a file is read back the way it was written on
                            // the same culture.
                            if (items.Count > 0) { screenSize = float.Parse(items[0]); items.RemoveAt(0); }
                            if (items.Count > 0) { soundVolume = float.Parse(items[0]); items.RemoveAt(0); }
                            if (items.Count > 0) { musicVolume = float.Parse(items[0]); items.RemoveAt(0); }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                if (needLevelsLoaded)
                {
                    try
                    {
                        List<string> items = new List<string>();
                        if (SaveGlobal.SaveDevice != null)
                        {
                            // As with options, the flag drops before the read, so it is not
                            // retried every frame.
                            needLevelsLoaded = false;
                            if (SaveGlobal.SaveDevice.FileExists(SaveGlobal.containerName, SaveGlobal.fileName_levels))
                            {
                                SaveGlobal.SaveDevice.Load(SaveGlobal.containerName, SaveGlobal.fileName_levels,
                                (stream) =>
                                {
                                    using (StreamReader sr = new StreamReader(stream))
                                    {
                                        while (!sr.EndOfStream)
                                        {
                                            items.Add(sr.ReadLine());
                                        }

                                    }

                                }
                                );
                            }
                          
                            // Fills openLevel[3,3] row by row, in the same nested order SaveLevels
                            // writes. The third line goes to [0,2] and the fourth to [1,0]. If the
                            // file has fewer than nine lines, the cells after the last line keep
                            // their current values.
                            for (int i = 0; i < 3; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    if (items.Count > 0) { campaignMapMenu.openLevel[i, j] = int.Parse(items[0]); items.RemoveAt(0); }

                                }
                            }                       
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }

                // The byte cast turns -1 into 255, and adding 255 to a byte wraps around, so this
                // is a step down by one. The reverse check must land on exactly 255 or 155, which
                // steps of one always do.
                unselectedWordColor.R += (byte)unselectedWordColorDirestion;
                if (unselectedWordColor.R == 255 || unselectedWordColor.R == 155) unselectedWordColorDirestion *= -1;
                switch (gameState)
                {
                    // Music starts muted here. Only the A press on pressAtoStart raises it to
                    // musicVolume.
                    case GameState.loadSaves:
                        MediaPlayer.Play(music);
                        MediaPlayer.Volume = 0;
                        gameState = GameState.splashScreen;
                        break;
                    // On the first frame the player is Stopped with no Video loaded, so the intro
                    // starts. When the player is Stopped after that, it is disposed and set to
                    // null, the state becomes mainMenu and the storage prompt opens. Because the
                    // state changes in the same step, this case never runs again with a null
                    // player.
                    case GameState.splashScreen:
                        if (player != null)
                        {
                            if (!player.IsDisposed)
                            {
                                if (player.State == Microsoft.Xna.Framework.Media.MediaState.Stopped && player.Video == null)
                                {
                                    player.Play(video);

                                }

                            }
                            if (player.State == Microsoft.Xna.Framework.Media.MediaState.Stopped)
                            {
                                try
                                {
                                    player.Dispose();
                                    player = null;
                                }
                                catch (Exception e)
                                { }
                                gameState = GameState.mainMenu;
                                PromptMe();
                            }
                        }
                        break;
                    // Each menu state updates the shared background world and then its own menu,
                    // which reads the pad snapshots from the previous frame.
                    case GameState.mainMenu:
                        backGoundWorld.Update();
                        mainMenu.Update();
                        break;
                    case GameState.campaignMapMenu:
                        backGoundWorld.Update();
                        campaignMapMenu.Update();
                        break;
                    case GameState.versisMenu:
                        backGoundWorld.Update();
                        versisMenu.Update(gameTime);
                        break;
                    case GameState.mapMenu:
                        backGoundWorld.Update();
                        mapMenu.Update();
                        break;
                    case GameState.soundMenu:
                        backGoundWorld.Update();
                        soundsMenu.Update();
                        break;
                    case GameState.scorePage:
                        backGoundWorld.Update();
                        scoreScreen.Update();
                        break;
                    // playingCampaign and pause do nothing in Update.
                    case GameState.playingCampaign:

                        break;

                    // Needs level_Multi from CreatVersisGame; the particles advance only in this
                    // state.
                    case GameState.playingMulti:
                        level_Multi.Update();
                        particleComponent.Update(gameTime);
                        break;

                    case GameState.pause:
                        break;
                    case GameState.exit:

                        // Exit ends the game loop once this Update returns.
                        this.Exit();
                        break;
                    case GameState.options:
                        optionsMenu.Update();
                        break;

                    // An A press newly made on any of the four pads starts play. This is the only
                    // place the music is raised from 0 to the saved musicVolume.
                    case GameState.pressAtoStart:
                        if (IsButtonDown(Buttons.A))
                        {
                            gameState = GameState.playingMulti;
                            fader.StartFadeIn();
                            MediaPlayer.Volume = musicVolume;
                        }
                        break;
                }
                // The snapshots are taken after the screen has run, so next frame IsButtonDown and
                // the MenuSelect methods compare against this frame. If they were taken before the
                // dispatch, the previous and current states would match and no press would ever
                // register.
                prevPad = GamePad.GetState(PlayerIndex.One);
                prevPad1 = GamePad.GetState(PlayerIndex.One);
                prevPad2 = GamePad.GetState(PlayerIndex.Two);
                prevPad3 = GamePad.GetState(PlayerIndex.Three);
                prevPad4 = GamePad.GetState(PlayerIndex.Four);

                camera.Update(gameTime);
                // The follow target is put back at the middle of the back buffer, (640, 360),
                // every frame.
                playerObject.Position = new Vector2(graphics.PreferredBackBufferWidth / 2, graphics.PreferredBackBufferHeight / 2);
                camera.Follow(playerObject, 0f);
                base.Update(gameTime);
            }
            catch (Exception e)
            {
                // Wraps the text to 1240 pixels, which fits between the 20-pixel left margin Draw
                // uses and the 1280-pixel width. An error that repeats every frame yields the same
                // text, so it is stored only once.
                string errorText = WrapText(menuFont, e.ToString(), 1240);
                if (!code4s.Contains(errorText))
                {
                    errors.Add(16);
                    code4s.Add(errorText);
                }
                
            }
        }

        /// <summary>
        /// Greedy wrapping that splits only on spaces. Example: maxLineWidth 100, a space 5 wide,
        /// three words each 40 wide. 0+40&lt;100 gives width 45, 45+40&lt;100 gives 90, and 90+40
        /// is not below 100, so "\n" goes before the third word and the width restarts at 45. Every
        /// word is followed by a space, and a word wider than the limit is never split; it just
        /// starts a new line.
        /// </summary>
        public string WrapText(SpriteFont spriteFont, string text, float maxLineWidth)
        {
            string[] words = text.Split(' ');
            StringBuilder sb = new StringBuilder();
            float lineWidth = 0f;
            float spaceWidth = spriteFont.MeasureString(" ").X;

            foreach (string word in words)
            {
                Vector2 size = spriteFont.MeasureString(word);
                // Strictly less than: a word that would end exactly at the limit moves to the next
                // line.
                if (lineWidth + size.X < maxLineWidth)
                {
                    sb.Append(word + " ");
                    lineWidth += size.X + spaceWidth;
                }
                else
                {
                    sb.Append("\n" + word + " ");
                    lineWidth = size.X + spaceWidth;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the three option values one per line, in the order Update reads them back.
        /// Nothing is written unless the device reports IsReady, and SaveAsync may finish after
        /// this method returns.
        /// </summary>
        public void SaveOptions()
        {
            if (SaveGlobal.SaveDevice.IsReady)
            {
                SaveGlobal.SaveDevice.SaveAsync(SaveGlobal.containerName,
                SaveGlobal.fileName_options,
                (stream) =>
                {
                    using (StreamWriter sw = new StreamWriter(stream))
                    {
                        sw.WriteLine(screenSize.ToString());
                        sw.WriteLine(soundVolume.ToString());
                        sw.WriteLine(musicVolume.ToString());
                    }
                }
                );
            }
        }
        /// <summary>
        /// Writes the nine openLevel cells row by row, nine lines matching the loader's nested
        /// loop, only when the device reports IsReady.
        /// </summary>
        public void SaveLevels()
        {
            if (SaveGlobal.SaveDevice.IsReady)
            {
                SaveGlobal.SaveDevice.SaveAsync(SaveGlobal.containerName,
                SaveGlobal.fileName_levels,
                (stream) =>
                {
                    using (StreamWriter sw = new StreamWriter(stream))
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                sw.WriteLine(campaignMapMenu.openLevel[i, j].ToString());
                            }
                        }
                    }
                }
                );
            }
        }
        /// <summary>
        /// Called from Draw once per frame with a target for the current screen. zoom3 moves 3 per
        /// call toward position and stops within 3 of it. Example: from 0 toward 200 it takes 66
        /// calls to reach 198; then neither 203 &lt; 198 nor 197 &gt; 198 holds, so it stays there.
        /// </summary>
        public void Wave(int position)
        {
            zoom1 += 0.03f;
            zoom2 += 0.005f;
            if (position + 3 < zoom3)
            {
                zoom3 -= 3;
            }
            else if (position - 3 > zoom3)
            {
                zoom3 += 3;
            }

            // With screenSize 25 and zoom3 at 198, the base is 1 + 0 + 0.0198 = 1.0198, and the
            // two sines add a slow wobble of at most ±0.006 on top.
            camera.Zoom = 1 + (screenSize - 25) / 1000 + zoom3 / 10000  +  (((float)Math.Sin(zoom1) * 0.001f) + ((float)Math.Sin(zoom2) * 0.005f));
            
        }
        /// <summary>
        /// A single Begin with the camera transform covers every screen and the error text, so all
        /// of it moves with the zoom set by Wave. Wave runs inside the switch, after Begin has read
        /// camera.Transform.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(backgroundColor);

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.Transform);
            // draws game
            switch (gameState)
            {
                case GameState.splashScreen:
                    // The player has no texture before Update starts the video or once it ends.
                    if (player.State == Microsoft.Xna.Framework.Media.MediaState.Stopped)
                        break;
                    // The current video frame is stretched to the full 1280x720 back buffer.
                    Texture2D texture = player.GetTexture();
                    spriteBatch.Draw(texture, new Rectangle(0, 0, 1280, 720), Color.White);
                    break;
                // Every menu draws the background world first and its menu on top; the Wave target
                // differs from screen to screen.
                case GameState.mainMenu:
                    backGoundWorld.Draw(spriteBatch);
                    mainMenu.Draw(spriteBatch);
                    Wave(200);
                    break;
                case GameState.campaignMapMenu:
                    backGoundWorld.Draw(spriteBatch);
                    campaignMapMenu.Draw(spriteBatch);
                    Wave(-100);
                    break;
                case GameState.versisMenu:
                    backGoundWorld.Draw(spriteBatch);
                    versisMenu.Draw(spriteBatch);
                    Wave(-50);
                    break;
                case GameState.mapMenu:
                    backGoundWorld.Draw(spriteBatch);
                    mapMenu.Draw(spriteBatch);
                    Wave(-50);
                    break;
                case GameState.options:
                    backGoundWorld.Draw(spriteBatch);
                    optionsMenu.Draw(spriteBatch);
                    Wave(100);
                    break;
                case GameState.soundMenu:
                    backGoundWorld.Draw(spriteBatch);
                    soundsMenu.Draw(spriteBatch);
                    Wave(400);
                    break;
                case GameState.positonMenu:
                    break;

                case GameState.playingCampaign:

                    break;

                // The particles are drawn after the level and receive the same camera transform.
                case GameState.playingMulti:
                    level_Multi.Draw(spriteBatch);
                    particleComponent.Draw(gameTime, camera.Transform);


                    Wave(0);
                    break;
                case GameState.pause:
                    break;
                // The score page draws no background world, and its zoom target is 1.
                case GameState.scorePage:
                    scoreScreen.Draw(spriteBatch);
                    Wave(1);
                    break;
                // While waiting for the A press, the versus menu stays drawn over the background.
                case GameState.pressAtoStart:
                    backGoundWorld.Draw(spriteBatch);
                    versisMenu.Draw(spriteBatch);
                    Wave(-50);
                    break;
                case GameState.endGame:
                    break;
                default:

                    break;
            }

            // Only the first stored error is shown, drawn after the screen so it appears on top.
            if (code4s.Count > 0)
            {
                spriteBatch.DrawString(menuFont, code4s[0], new Vector2(20, 155), Color.White);

            }

            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Checks pads One to Four in order and returns the first one connected; if none is
        /// connected, One is returned.
        /// </summary>
        public PlayerIndex GetMainContolerID()
        {

            if (GamePad.GetState(PlayerIndex.One).IsConnected)
                return PlayerIndex.One;
            if (GamePad.GetState(PlayerIndex.Two).IsConnected)
                return PlayerIndex.Two;
            if (GamePad.GetState(PlayerIndex.Three).IsConnected)
                return PlayerIndex.Three;
            if (GamePad.GetState(PlayerIndex.Four).IsConnected)
                return PlayerIndex.Four;
            return PlayerIndex.One;  // no controller connected
        }

        /// <summary>
        /// The order matters: the level is created, initialized with the player count, given the
        /// shared SpriteBatch, filled with players, and only then gets its boxes. Boxes sit on a
        /// 140-pixel grid starting at (8, 8), so column 7 lies at x = 8 + 980 = 988. map.X picks
        /// the map group and map.Y the variant; any value outside 0 to 2 adds no boxes.
        /// </summary>
        public void CreatVersisGame()
        {
            level_Multi = new Level_Versis();
            level_Multi.Initialize(this, versisMenu.numberPlayersInTheGame);
            level_Multi.LoadContent(spriteBatch);
            putPlayersInGame();
            // The grid origin is shifted 8 pixels right and down; box sizes are 140, 280, 420 and
            // 560, that is 1, 2, 3 and 4 cells.
            const int ulcScreenShift = 8;
            const int bdSize = 140;
            const int bigBDSize = 280;
            const int wideBDSize = 420;
            const int wideBigBDSize = 560;

            int horrozontalStart = ulcScreenShift;
            int vertiacalStart = ulcScreenShift;

            int bdHspacer = bdSize;
            int bdVSpacer = bdSize;

            Vector2 map;
            // Both menus give the chosen map as a Vector2 whose X and Y are cast to int for the
            // switches below.
            if(campaignMode)
            {
                map = campaignMapMenu.highLightedMap;
            }
            else
            {
                map = mapMenu.highLightedMap;
            }
            switch ((int)map.X)
            {
                case 0:
                    switch ((int)map.Y)
                    {
                        // old map 1
                        case 0:
                            // Each CreateBox call passes a size and, as its fourth argument,
                            // randomSize of that size, so every map is slightly different each
                            // time it is built.
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart, bigBDSize, randomSize(bigBDSize));

                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 2, 100, randomSize(100));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart + bdVSpacer * 2, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 3, bigBDSize, randomSize(bigBDSize));




                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer, 100, randomSize(100));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));



                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart, bigBDSize, randomSize(bigBDSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 3, bigBDSize, randomSize(bigBDSize));


                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));



                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 2, 100, randomSize(100));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 2, 100, randomSize(100));


                            break;
                        // old map 2
                        case 1:
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer, wideBDSize, randomSize(wideBDSize));
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer, wideBDSize, randomSize(wideBDSize));



                            level_Multi.CreateBox(horrozontalStart, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 4, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart, bdSize, randomSize(bdSize));



                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 4, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize)); 

                            break;

                        // old map 3
                        case 2:
                            // The fractional rows are cast to int: 8 + 140 * -0.5 gives -62 and 8
                            // + 140 * 2.5 gives 358, so these boxes sit half a cell off the grid,
                            // the first partly above the screen.
                            level_Multi.CreateBox(horrozontalStart, (int)(vertiacalStart + bdVSpacer * -0.5), wideBDSize, randomSize(wideBDSize));
                            level_Multi.CreateBox(horrozontalStart, (int)(vertiacalStart + bdVSpacer * 2.5), wideBDSize, randomSize(wideBDSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart, bdSize, randomSize(bdSize));



                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 2, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));

                            break;

                    }
                    break;
                case 1:
                    switch ((int)map.Y)
                    {
                        // new map 1
                        case 0:
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 2, 100, randomSize(100));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart + bdVSpacer * 2, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer, 100, randomSize(100));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));


                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 2, 100, randomSize(100));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 2, 100, randomSize(100));


 
                            break;
                        // new map 2
                        case 1:
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 4, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart, bdSize, randomSize(bdSize));



                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 3, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 4, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 5, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize)); 

                       

                            break;

                        // new map 3
                        case 2:
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart, bdSize, randomSize(bdSize));



                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 2, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 8, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));


                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 2, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 2, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 4, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));

                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 3, bdSize, randomSize(bdSize));


                            break;         


                    }
                    break;
                case 2:
                    switch ((int)map.Y)
                    {
                        // Simple Infect Map 1
                        case 0:

                            level_Multi.CreateBox(horrozontalStart, vertiacalStart, bigBDSize, randomSize(bigBDSize));

                            level_Multi.CreateBox(horrozontalStart, vertiacalStart + bdVSpacer * 3, bigBDSize, randomSize(bigBDSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart, bigBDSize, randomSize(bigBDSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 7, vertiacalStart + bdVSpacer * 3, bigBDSize, randomSize(bigBDSize));
                            break;
                        // Simple Infect Map 2
                        case 1:
                            // Column 6 gives x = 848; with a width of 560 the box reaches 1408,
                            // past the right edge of the 1280 screen.
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart + bdVSpacer, wideBigBDSize, randomSize(wideBigBDSize));

                            // A column of -1 gives x = 8 - 140 = -132, so this wide box starts off
                            // the left edge of the screen.
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * -1, vertiacalStart + bdVSpacer, wideBigBDSize, randomSize(wideBigBDSize));
                            break;
                        // Simple Infect Map 3
                        case 2:
                            level_Multi.CreateBox(horrozontalStart, vertiacalStart, wideBDSize, randomSize(wideBDSize));
                            // As in the earlier map, row 2.5 truncates to y = 358.
                            level_Multi.CreateBox(horrozontalStart, (int)(vertiacalStart + bdVSpacer * 2.5), wideBDSize, randomSize(wideBDSize));

                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, vertiacalStart, wideBDSize, randomSize(wideBDSize));
                            level_Multi.CreateBox(horrozontalStart + bdHspacer * 6, (int)(vertiacalStart + bdVSpacer * 2.5), wideBDSize, randomSize(wideBDSize));
                            break;
                    }
                    break;
                   
            }


        }
        /// <summary>
        /// random.Next(0, 40) gives 0 to 39, so the factor runs from 0.80 to 1.19 in steps of 0.01.
        /// For 140 that gives 112 at the low end, and 166 at the high end because 166.6 is cut down
        /// by the int cast. The range is slightly lopsided: up to -20% but only +19%.
        /// </summary>
        int randomSize(int size)
        {
            float percentError = ((float)random.Next(0, 40) - 20) / 100 + 1; // we Want a 20% Error size

            return (int)(size * percentError);
        }

        /// <summary>
        /// True only on the frame a button changes from up in the stored snapshot to down now, on
        /// any of the four pads. Holding the button returns false from the second frame on.
        /// </summary>
        public bool IsButtonDown(Buttons button)
        {
            if (prevPad1.IsButtonUp(button) && GamePad.GetState(PlayerIndex.One).IsButtonDown(button) || prevPad2.IsButtonUp(button) && GamePad.GetState(PlayerIndex.Two).IsButtonDown(button) || prevPad3.IsButtonUp(button) && GamePad.GetState(PlayerIndex.Three).IsButtonDown(button) || prevPad4.IsButtonUp(button) && GamePad.GetState(PlayerIndex.Four).IsButtonDown(button))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Fires when any pad newly presses D-pad up, or when its left stick's Y goes from below
        /// 0.5 to above 0.5. A reading of exactly 0.5 counts as neither, and holding the stick up
        /// fires only once.
        /// </summary>
        public bool MenuSelect_UP()
        {
            float stick = .5f;
            if (prevPad1.DPad.Up == ButtonState.Released && GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed || prevPad1.ThumbSticks.Left.Y < .5 && GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > stick ||
                prevPad2.DPad.Up == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).DPad.Up == ButtonState.Pressed || prevPad2.ThumbSticks.Left.Y < .5 && GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > stick ||
                prevPad3.DPad.Up == ButtonState.Released && GamePad.GetState(PlayerIndex.Three).DPad.Up == ButtonState.Pressed || prevPad3.ThumbSticks.Left.Y < .5 && GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > stick ||
                prevPad4.DPad.Up == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).DPad.Up == ButtonState.Pressed || prevPad4.ThumbSticks.Left.Y < .5 && GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > stick)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Mirror of MenuSelect_UP: D-pad down newly pressed, or left stick Y crossing from above
        /// -0.5 to below -0.5, on any pad.
        /// </summary>
        public bool MenuSelect_DOWN()
        {
            float stick = .5f;
            if (prevPad1.DPad.Down == ButtonState.Released && GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed || prevPad1.ThumbSticks.Left.Y > -stick && GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < -.5 ||
                prevPad2.DPad.Down == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).DPad.Down == ButtonState.Pressed || prevPad2.ThumbSticks.Left.Y > -stick && GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < -.5 ||
                prevPad3.DPad.Down == ButtonState.Released && GamePad.GetState(PlayerIndex.Three).DPad.Down == ButtonState.Pressed || prevPad3.ThumbSticks.Left.Y > -stick && GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < -.5 ||
                prevPad4.DPad.Down == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).DPad.Down == ButtonState.Pressed || prevPad4.ThumbSticks.Left.Y > -stick && GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < -.5)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Horizontal moves use 0.85, stricter than the 0.5 for vertical ones, so the stick must be
        /// pushed almost fully left to count. The D-pad works as for up and down.
        /// </summary>
        public bool MenuSelect_LEFT()
        {
            float stick = .85f;
            if (prevPad1.DPad.Left == ButtonState.Released && GamePad.GetState(PlayerIndex.One).DPad.Left == ButtonState.Pressed || prevPad1.ThumbSticks.Left.X > -stick && GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X < -.85 ||
                prevPad2.DPad.Left == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).DPad.Left == ButtonState.Pressed || prevPad2.ThumbSticks.Left.X > -stick && GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.X < -.85 ||
                prevPad3.DPad.Left == ButtonState.Released && GamePad.GetState(PlayerIndex.Three).DPad.Left == ButtonState.Pressed || prevPad3.ThumbSticks.Left.X > -stick && GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.X < -.85 ||
                prevPad4.DPad.Left == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).DPad.Left == ButtonState.Pressed || prevPad4.ThumbSticks.Left.X > -stick && GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.X < -.85)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Right-hand mirror of MenuSelect_LEFT: D-pad right newly pressed, or left stick X
        /// crossing from below 0.85 to above it, on any pad.
        /// </summary>
        public bool MenuSelect_RIGHT()
        {
            float stick = .85f;
            if (prevPad1.DPad.Right == ButtonState.Released && GamePad.GetState(PlayerIndex.One).DPad.Right == ButtonState.Pressed || prevPad1.ThumbSticks.Left.X < stick && GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X > .85 ||
                prevPad2.DPad.Right == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).DPad.Right == ButtonState.Pressed || prevPad2.ThumbSticks.Left.X < stick && GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.X > .85 ||
                prevPad3.DPad.Right == ButtonState.Released && GamePad.GetState(PlayerIndex.Three).DPad.Right == ButtonState.Pressed || prevPad3.ThumbSticks.Left.X < stick && GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.X > .85 ||
                prevPad4.DPad.Right == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).DPad.Right == ButtonState.Pressed || prevPad4.ThumbSticks.Left.X < stick && GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.X > .85)
                return true;
            else
                return false;
        }

        /// <summary>
        /// For each of the four controller columns marked inGame, creates a player in slot 0 to 3
        /// with the matching PlayerIndex and that column's color, turbo, starting fighters,
        /// hardness and ageing speed. Any gender other than O is passed as X.
        /// </summary>
        private void putPlayersInGame()
        {



            Gender gender;

            if (versisMenu.controler1.statusColum == StatusColum.inGame)
            {
                if (versisMenu.controler1.gender == Gender.O) gender = Gender.O; else gender = Gender.X;
                level_Multi.creatPlayer(0, gender , PlayerIndex.One, versisMenu.controler1.playerColor, versisMenu.controler1.getTurbo(), versisMenu.controler1.getNumOfStartingFighters(), versisMenu.controler1.getHardness(), versisMenu.controler1.getAgeingSpeed());
            }
            if (versisMenu.controler2.statusColum == StatusColum.inGame)
            {
                if (versisMenu.controler2.gender == Gender.O) gender = Gender.O; else gender = Gender.X;
                level_Multi.creatPlayer(1, gender, PlayerIndex.Two, versisMenu.controler2.playerColor, versisMenu.controler2.getTurbo(), versisMenu.controler2.getNumOfStartingFighters(), versisMenu.controler2.getHardness(), versisMenu.controler2.getAgeingSpeed());
            }
            if (versisMenu.controler3.statusColum == StatusColum.inGame)
            {
                if (versisMenu.controler3.gender == Gender.O) gender = Gender.O; else gender = Gender.X;
                level_Multi.creatPlayer(2, gender, PlayerIndex.Three, versisMenu.controler3.playerColor, versisMenu.controler3.getTurbo(), versisMenu.controler3.getNumOfStartingFighters(), versisMenu.controler3.getHardness(), versisMenu.controler3.getAgeingSpeed());
            }
            if (versisMenu.controler4.statusColum == StatusColum.inGame)
            {
                if (versisMenu.controler4.gender == Gender.O) gender = Gender.O; else gender = Gender.X;
                level_Multi.creatPlayer(3, gender, PlayerIndex.Four, versisMenu.controler4.playerColor, versisMenu.controler4.getTurbo(), versisMenu.controler4.getNumOfStartingFighters(), versisMenu.controler4.getHardness(), versisMenu.controler4.getAgeingSpeed());
            }

        }
    }
}
