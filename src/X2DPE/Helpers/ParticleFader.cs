/*
 * Turns a particle's age into an integer opacity, fading in while young and out after FadeDelay,
 * as the two flags choose. Fade starts from particle.Fade, lets the fade-out result overwrite the
 * fade-in result wherever both apply, and returns the value without storing it on the particle.
 */
namespace X2DPE.Helpers
{
	/// <summary>
	/// This class helps us figure out the opacity of the particle depending on it's age.
	/// </summary>
	public class ParticleFader
	{
		bool _particleFadeIn;
		bool _particleFadeOut;
		int _fadeDelay;

		#region Properties
		public bool ParticleFadeIn
		{
			get { return _particleFadeIn; }
			set { _particleFadeIn = value; }
		}
		public bool ParticleFadeOut
		{
			get { return _particleFadeOut; }
			set { _particleFadeOut = value; }
		}
		public int FadeDelay
		{
			get { return _fadeDelay; }
			set { _fadeDelay = value; }
		}
		#endregion

		public ParticleFader(bool particleFadeIn, bool particleFadeOut)
			: this(particleFadeIn, particleFadeOut, 0)
		{
		}

		public ParticleFader(bool particleFadeIn, bool particleFadeOut, int fadeDelay)
		{
			ParticleFadeIn = particleFadeIn;
			ParticleFadeOut = particleFadeOut;
			FadeDelay = fadeDelay;
		}

		#region Method

		/// <summary>
		/// Gets the amount of opacity that the Particle should have
		/// </summary>
		public int Fade(Particle particle, float ParticleLifeTime)
		{
			int opacity = particle.Fade;

			if (ParticleFadeIn && ParticleFadeOut)
			{
				// With both fades on, FadeDelay is overwritten with half the lifetime, and the
				// change stays on this instance. The cast comes before the division, so a lifetime
				// of 101.7 gives 50.
				FadeDelay = (int)ParticleLifeTime / 2;
			}

			if (ParticleFadeIn)
			{
				if (particle.TotalLifetime <= (ParticleLifeTime - FadeDelay))
				{
					// Example with both fades on, lifetime 100 and InitialOpacity 255: age 25
					// gives (25/50)*255 = 127.5, truncated to 127. At age 50 this still gives 255.
					opacity = (int)((particle.TotalLifetime / (ParticleLifeTime - FadeDelay)) * particle.InitialOpacity);
				}
			}
			if (ParticleFadeOut)
			{
				if (particle.TotalLifetime > FadeDelay)
				{
					// At age 75: 255 - (int)((25/50)*255) = 255 - 127 = 128. Age 100 gives 0.
					opacity = particle.InitialOpacity - (int)(((particle.TotalLifetime - FadeDelay) / (ParticleLifeTime - FadeDelay)) * particle.InitialOpacity);
				}
			}
			return opacity;
		}
		#endregion
	}
}
