/*
 * Runs one short animated effect of a fixed type at a fighter's position, together with its sound.
 * Initialize sets the type and sound, and LoadContent loads 19 frame textures for that type.
 * SetActive places the effect, plays the sound and starts at frame 1. Update advances one frame
 * per call until all 19 have been shown, then clears active. Draw shows the current frame and
 * needs frame between 1 and 19.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using X2DPE;
using X2DPE.Helpers;

namespace extreamTTT
{
    class XO_Effects
    {
        Game1 game;
        XO_EffectsType type;
        
        Vector2 location;
        Texture2D[] images;
        Rectangle imageRectangle;
        int frame;
        bool active;
        Color color;
        SoundEfects sound;

        //Particle Example
        Emitter smokeEmitter;

        //Sound
        float volumeComputerTeam;

        public void Initialize(Game1 g, XO_EffectsType t, Vector2 l)
        {
            game = g;
            type = t;
            location = l;
            // Nineteen frames; Update's frame limit comes from this length.
            images = new Texture2D[19];
            // 30×30 is the default size; love and hatchEgg change it in LoadContent.
            imageRectangle = new Rectangle((int)l.X,(int)l.Y,30,30);
               
            active = false;
            frame = 0;
            color = Color.White;
            sound = new SoundEfects();
            sound.Initialize(game, type);
            // Divisor for computer-team sounds, so they play at a tenth of the game volume.
            volumeComputerTeam = 10;
        }
        public void LoadContent()
        {
            sound.LoadContent();
            for (int i = 0; i < images.Length; i++)
            {
                // Indices below 10 get a leading zero in the asset name, so frame 3 of fight loads
                // "cracked03" and frame 12 loads "cracked12".
                if (i < 10)
                {
                    if (type == XO_EffectsType.love)
                    {
                        imageRectangle = new Rectangle(imageRectangle.X, imageRectangle.Y, 50, 55);
                        images[i] = game.Content.Load<Texture2D>("images/love/love0" + i);
                    }
                    if (type == XO_EffectsType.fight)
                        images[i] = game.Content.Load<Texture2D>("images/fight/cracked0" + i);
                    if (type == XO_EffectsType.eggSmash)
                        images[i] = game.Content.Load<Texture2D>("images/eggSmash/cracked0" + i);
                    if (type == XO_EffectsType.hatchEgg)
                    {
                        // Every hatch frame is the same shell texture, drawn at 10×13.
                        imageRectangle = new Rectangle(imageRectangle.X, imageRectangle.Y, 10, 13);
                        images[i] = game.Content.Load<Texture2D>("images/shell/shell04");
                    }
                        
                }
                else
                {
                    if (type == XO_EffectsType.love)
                        images[i] = game.Content.Load<Texture2D>("images/love/love" + i);
                    if (type == XO_EffectsType.fight)
                        images[i] = game.Content.Load<Texture2D>("images/fight/cracked" + i);
                    if (type == XO_EffectsType.eggSmash)
                        images[i] = game.Content.Load<Texture2D>("images/eggSmash/cracked" + i);
                    if (type == XO_EffectsType.hatchEgg)
                    {
                        imageRectangle = new Rectangle(imageRectangle.X, imageRectangle.Y, 10, 13);
                        images[i] = game.Content.Load<Texture2D>("images/shell/shell04");
                    }
                       
                }
            }

            // Example  
            smokeEmitter = new Emitter();
            smokeEmitter.Active = true;
            smokeEmitter.TextureList.Add(game.Content.Load<Texture2D>("images/love/love00"));
            smokeEmitter.RandomEmissionInterval       = new RandomMinMax(200D);
            smokeEmitter.ParticleLifeTime             = 9000;
            smokeEmitter.ParticleDirection            = new RandomMinMax(-5.0D, 5.0D);
            smokeEmitter.ParticleSpeed                = new RandomMinMax(0.6F);
            smokeEmitter.ParticleRotation             = new RandomMinMax(0.0D);
            smokeEmitter.RotationSpeed                = new RandomMinMax(-0.008F, 0.008F);
            smokeEmitter.ParticleFader                = new ParticleFader(true, true);
            smokeEmitter.ParticleScaler               = new ParticleScaler(0.15F, 0.7F, 400, smokeEmitter.ParticleLifeTime);
            smokeEmitter.Position            =new Vector2(140,560);

        }
        public void UnloadContent()
        {
        }
        public void Update()
        {
            // Starting from 1, frames 1 to 19 each show once; the Update after frame 19 resets to
            // 0 and marks the effect inactive.
            if (frame < images.Length)
            {
                frame++;
            }
            else
            {
                frame = 0;
                active = false;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
           
                // Frame counts from 1, so frame 1 shows images[0].
                spriteBatch.Draw(images[frame - 1], this.imageRectangle, this.color);
           
        }

       

        public void SetActive(Fighter fighter,bool CompTeam)
        {
            float volume;
              // Computer-team effects play at the volume divided by volumeComputerTeam, and bounce
              // sounds also get the fighter's remaining lives.
              if(CompTeam)
                  volume = game.soundVolume/volumeComputerTeam;
              else
                  volume=game.soundVolume;
            //Sound Setup
            if (type == XO_EffectsType.bounce)
                game.level_Multi.soundManager.Play(type,fighter.lives, volume);
            else
                  game.level_Multi.soundManager.Play(type, volume);
            // Setups
            imageRectangle.X = (int)fighter.GetPositon().X - this.imageRectangle.Width / 2+5;
            // Centres the rectangle on the fighter's position, then shifts it 5 px right and down.
            imageRectangle.Y = (int)fighter.GetPositon().Y - this.imageRectangle.Height / 2 + 5;
            // Starts at 1 so that Draw's images[frame - 1] reads the first texture.
            frame = 1;
            active = true;
        }
        public bool IsActive()
        {
            return active;
        }
        public void setColot(Color c)
        {
            this.color = c;
        }
    }
}
