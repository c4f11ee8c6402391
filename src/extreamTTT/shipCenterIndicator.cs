/*
 * Draws a glowing centre marker on a ship and drives a smoke particle emitter that follows it.
 * LoadContent creates the emitter and adds it to the game's particle component, and UnloadContent
 * deactivates and removes it. Update runs each frame with the current count and position. It
 * compares the count with level_Multi.numToMakeBigXO to set the marker's size, alpha and spin, and
 * it resizes the smoke by the count and the turbo flag. Draw renders the marker twice, rotating in
 * opposite directions.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using X2DPE;
using X2DPE.Helpers;

namespace extreamTTT
{
    public class shipCenterIndicator
    {
        Game1 game;
        Texture2D centerImage;
        Rectangle imageRectangle;
        /// <summary>
        /// Centre of the marker box, derived from Position in Update.
        /// </summary>
        Vector2 centerOfcenter;
        Vector2 size;

        int pulsing;
        float alpha;
        Color color;
        float centerSpin;
        /// <summary>
        /// Configured once in LoadContent; Update then changes its lifetime, scaler and position
        /// every frame.
        /// </summary>
        Emitter smokeEmitter;

        public void Initialize(Game1 g, Rectangle ir, Color c)
        {
            game = g;
            imageRectangle = ir;
            pulsing = 0;
            alpha = 0f;
            color = c;
            centerSpin = 0f;
            centerOfcenter = new Vector2(0,0);
            size = new Vector2(100, 100);
        }

        public void LoadContent()
        {
            centerImage = game.Content.Load<Texture2D>("images/ship/shipCenterImage");

            smokeEmitter = new Emitter();
            smokeEmitter.Active = true;
            smokeEmitter.TextureList.Add(game.Content.Load<Texture2D>("images/love/love18"));
            smokeEmitter.RandomEmissionInterval = new RandomMinMax(9);
            smokeEmitter.ParticleLifeTime = 100;
            smokeEmitter.ParticleDirection = new RandomMinMax(-15, 15);
            smokeEmitter.ParticleSpeed = new RandomMinMax(.1f);
            smokeEmitter.ParticleRotation = new RandomMinMax(0);
            smokeEmitter.RotationSpeed = new RandomMinMax(-.09f, .09f);
            smokeEmitter.ParticleFader = new ParticleFader(false, true);
            smokeEmitter.ParticleScaler = new ParticleScaler(.7f, .2f, 400, smokeEmitter.ParticleLifeTime);
            smokeEmitter.Position = new Vector2(140, 560);

            game.particleComponent.particleEmitterList.Add(smokeEmitter);
        }
        public void UnloadContent()
        {
            smokeEmitter.Active = false;
            game.particleComponent.particleEmitterList.Remove(smokeEmitter);
        }
        public void Update(int numOfTransporties, Vector2 Position, bool turboOn)
        {
            
            // Adding half the size and subtracting it again leaves the box's top-left at Position,
            // and Y is then set straight to Position.Y.
            centerOfcenter.X = Position.X + size.X / 2;
            centerOfcenter.Y = Position.Y + size.Y / 2;
            imageRectangle.X = (int)(centerOfcenter.X - size.X / 2);
            imageRectangle.Y = (int)(centerOfcenter.Y - size.Y / 2);
            imageRectangle.Y = (int)Position.Y;
            
            imageRectangle.Width = (int)size.X;
            imageRectangle.Height = (int)size.Y;

            float totalPlayers = numOfTransporties;
            // The fraction of the count needed for the big XO, for example 30 of 40 gives 0.75.
            float levelPercent = totalPlayers / game.level_Multi.numToMakeBigXO;
            
            // At 0.5 or below the marker is hidden. Between 0.5 and 1, alpha is half the ratio and
            // size scales with it, so 0.75 gives alpha 0.375 at 75x75. At 1 or more the box grows
            // by a tenth of the ratio (110x110 at 1), spin speeds up, and alpha climbs 0.01 per
            // frame to 0.8 then drops to 0, making a pulse.
            if (levelPercent > .5f)
            {
                if (levelPercent >= 1f)
                {
                    centerSpin += .03f;
                    
                    imageRectangle.Width = (int)(size.X + size.X * levelPercent / 10);
                    imageRectangle.Height = (int)(size.Y + size.Y * levelPercent / 10);
                    if (alpha < .8f)
                    {
                        alpha += .01f;
                    }
                    else 
                        alpha = 0f;
                    
                }
                else
                {
                    alpha = levelPercent / 2;
                    imageRectangle.Width = (int)(size.X * levelPercent);
                    imageRectangle.Height = (int)(size.Y * levelPercent);
                }

            }
            else
                alpha = 0f;

            // Base spin of 0.01 per frame, added on top of the extra spin at full level.
            centerSpin += .01f;

            // Turbo keeps particles for 1000 instead of 100 and grows their start and end scale
            // with the count, for example 250 gives 0.7 down to about 0.28.
            if (turboOn)
            {
                smokeEmitter.ParticleLifeTime = 1000;
                smokeEmitter.ParticleScaler = new ParticleScaler(((totalPlayers / 500) + .2f), ((totalPlayers / 900)), 400, smokeEmitter.ParticleLifeTime);
            }
            else
            {
                // The start scale rises from 0 to 1 over the first 200 and then slowly, for
                // example 450 gives 1 + 250 / 500 = 1.5. The end scale is count / 150.
                float above = 0;
                if (totalPlayers < 200)
                    above = ((totalPlayers / 200));
                else
                    above = 1+((totalPlayers-200) / 500);

                smokeEmitter.ParticleLifeTime = 100;
                smokeEmitter.ParticleScaler = new ParticleScaler(above, totalPlayers / 150, 400, smokeEmitter.ParticleLifeTime);
            
            }
            // Moves the emitter to the ship each frame, replacing the fixed position set in
            // LoadContent.
            smokeEmitter.Position = new Vector2(Position.X, Position.Y);
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            {

                // Both copies rotate about texture point (100, 100) and share the same alpha. One
                // turns by centerSpin and the other by -centerSpin, so they spin against each
                // other.
                spriteBatch.Draw(centerImage, imageRectangle, null, color * alpha, centerSpin, new Vector2(100, 100), SpriteEffects.None, 0f);
                spriteBatch.Draw(centerImage, imageRectangle, null, color * alpha, -centerSpin, new Vector2(100, 100), SpriteEffects.None, 0f);
            }

           
        }
    }
}
