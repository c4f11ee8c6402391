/*
 * Spawns and animates sprite particles. UpdateParticles adds elapsed milliseconds toward an
 * interval drawn through EmitterHelper and calls Emit when it is reached. It then moves, spins and
 * ages each live particle, drops expired ones and passes the rest to ParticleFader and
 * ParticleScaler. Emit starts each particle at the current Position, so moving the emitter leaves
 * older particles where they are. DrawParticles renders the same list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using X2DPE.Helpers;

namespace X2DPE
{
    /// <summary>
    /// While Active, emits a particle at Position each time an interval drawn from
    /// RandomEmissionInterval (ms) has passed. Every update moves, turns, fades and scales the
    /// particles, and drops those older than ParticleLifeTime (ms); they keep going when Active
    /// turns false.
    /// </summary>
    public class Emitter
    {
        EmitterHelper emitterHelper = new EmitterHelper();
        Random random = new Random();
        List<Particle> particles = new List<Particle>();
        double timeSinceEmission;
        /// <summary>
        /// Starts at 0, so the first update while Active emits at once; after that it holds the
        /// interval drawn after the last emission.
        /// </summary>
        double emissionInterval;

        public bool Active { get; set; }
        public List<Texture2D> TextureList { get; set; } = new List<Texture2D>();
        public RandomMinMax RandomEmissionInterval { get; set; }
        public RandomMinMax ParticleDirection { get; set; }
        public RandomMinMax ParticleSpeed { get; set; }
        public RandomMinMax ParticleRotation { get; set; }
        public RandomMinMax RotationSpeed { get; set; }
        public int ParticleLifeTime { get; set; }
        public ParticleFader ParticleFader { get; set; }
        public ParticleScaler ParticleScaler { get; set; }
        public Vector2 Position { get; set; }

        public void UpdateParticles(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (Active)
            {
                timeSinceEmission += elapsed;
                // At most one particle comes out per update, and the leftover time is dropped by
                // the reset to 0: with a 5 ms interval and 16 ms frames, one particle a frame
                // comes out.
                if (timeSinceEmission >= emissionInterval)
                {
                    Emit();
                    timeSinceEmission = 0;
                    emissionInterval = emitterHelper.RandomizedDouble(RandomEmissionInterval);
                }
            }

            // Walks backwards so RemoveAt never shifts an unvisited particle into the slot just
            // checked.
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                Particle particle = particles[i];
                // Direction is in degrees, 0 pointing right along +X.
                float radians = MathHelper.ToRadians(particle.Direction);
                // Speed and RotationSpeed are added once per update, not scaled by elapsed, so
                // motion per second follows the frame rate; a particle emitted this update already
                // moves once.
                particle.Position += particle.Speed * new Vector2((float)Math.Cos(radians), (float)Math.Sin(radians));
                particle.Rotation += particle.RotationSpeed;
                particle.TotalLifetime += elapsed;

                if (particle.TotalLifetime > ParticleLifeTime)
                {
                    particles.RemoveAt(i);
                    continue;
                }
                particle.Fade = ParticleFader.Fade(particle, ParticleLifeTime);
                // Fade goes into all four channels, so 255 draws the texture untouched and lower
                // values darken and clear it together.
                particle.Color = new Color(particle.Fade, particle.Fade, particle.Fade, particle.Fade);
                ParticleScaler.Scale(particle, ParticleLifeTime);
            }
        }

        void Emit()
        {
            // An empty TextureList makes index 0 out of range and throws.
            particles.Add(new Particle(TextureList[random.Next(TextureList.Count)], Position,
                (float)emitterHelper.RandomizedDouble(ParticleSpeed),
                (float)emitterHelper.RandomizedDouble(ParticleDirection),
                (float)emitterHelper.RandomizedDouble(ParticleRotation),
                (float)emitterHelper.RandomizedDouble(RotationSpeed), 255));
        }

        public void DrawParticles(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (Particle particle in particles)
            {
                spriteBatch.Draw(particle.Texture, particle.Position, null, particle.Color, particle.Rotation,
                    particle.Center, particle.Scale, SpriteEffects.None, 0f);
            }
        }
    }
}
