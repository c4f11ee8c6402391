/*
 * Sets a particle's scale from its age: a fixed start value before a time window, a fixed end
 * value once the window's end is reached, and a straight-line blend between the two inside it.
 * Callers build a scaler with either one constant scale or a from/to pair with window times, then
 * call Scale on each particle they want adjusted.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace X2DPE.Helpers
{
    public class ParticleScaler
    {
        private float _scaleFrom;
        private float _scaleTo;
        private int _scaleStartTime;
        private int _scaleEndTime;

        public float ScaleFrom
        {
            get { return _scaleFrom; }
            set { _scaleFrom = value; }
        }

        public float ScaleTo
        {
            get { return _scaleTo; }
            set { _scaleTo = value; }
        }

        public int ScaleStartTime
        {
            get { return _scaleStartTime; }
            set { _scaleStartTime = value; }
        }

        public int ScaleEndTime
        {
            get { return _scaleEndTime; }
            set { _scaleEndTime = value; }
        }

        /// <summary>
        /// Uses the same value for both ends and a zero-length window at time 0, so Scale always
        /// lands in one of the two clamped branches and never divides by the empty window.
        /// </summary>
        public ParticleScaler(bool active, float scale)
            : this(active, scale, scale, 0, 0)
        {
        }

        public ParticleScaler(float scaleFrom, float scaleTo,
            int scaleStartTime, int scaleEndTime)
            : this(true, scaleFrom, scaleTo, scaleStartTime, scaleEndTime)
        {
        }

        /// <summary>
        /// Every public constructor routes here, and this is the only place the four window values
        /// are first stored.
        /// </summary>
        private ParticleScaler(bool active, float scaleFrom, float scaleTo,
            int scaleStartTime, int scaleEndTime)
        {
            ScaleFrom = scaleFrom;
            ScaleTo = scaleTo;
            ScaleStartTime = scaleStartTime;
            ScaleEndTime = scaleEndTime;
        }

        public void Scale(Particle particle, float ParticleLifeTime)
        {
            // The order of checks means the blend runs only when start <= lifetime < end, which
            // also keeps its divisor above zero; with a window of 100 to 200, a lifetime of 50
            // gives ScaleFrom and 250 gives ScaleTo.
            if (particle.TotalLifetime < ScaleStartTime)
                particle.Scale = ScaleFrom;

            else if (particle.TotalLifetime >= ScaleEndTime)
                particle.Scale = ScaleTo;

            else
                particle.Scale = ScaleFrom + (particle.TotalLifetime - ScaleStartTime)
                    / (ScaleEndTime - ScaleStartTime) * (ScaleTo - ScaleFrom);
        }
    }
}
