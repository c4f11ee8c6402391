/*
 * Runs a list of particle emitters from the game loop. Update advances each emitter in the public
 * list every frame. The Draw overload that takes a matrix renders all of them in one alpha-blended
 * sprite batch transformed by that matrix.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace X2DPE
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    public class ParticleComponent : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        /// <summary>
        /// Callers add emitters after Initialize has created the list. Update and Draw then walk it
        /// in insertion order.
        /// </summary>
        public List<Emitter> particleEmitterList; 

        public ParticleComponent(Game g):base(g)
        {

        }

        public override void Initialize()
        {
            // The list is created here, not in the constructor, so it stays null until the
            // framework runs Initialize.
            particleEmitterList = new List<Emitter>();

            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            
            base.LoadContent();
        }

        protected override void UnloadContent()
        {
            base.UnloadContent();
        }
      
        public override void Update(GameTime gameTime)
        {
            
            foreach (Emitter emitter in particleEmitterList)
            {
                emitter.UpdateParticles(gameTime);
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This overloads Draw rather than overriding it, so the game must call it itself and pass
        /// the transform it wants.
        /// </summary>
        public void  Draw(GameTime gameTime,Matrix matrix)
	    {
            // Deferred sorting draws sprites in call order, so later emitters appear over earlier
            // ones. The matrix transforms every particle in this batch.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null,null,null,null, matrix);

            foreach (Emitter emitter in particleEmitterList)
            {
                emitter.DrawParticles(gameTime, spriteBatch);
            }

            spriteBatch.End();
            
            base.Draw(gameTime);
	    }
    }
}
