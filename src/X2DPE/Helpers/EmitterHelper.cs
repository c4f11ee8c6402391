using System;

namespace X2DPE.Helpers
{
	/// <summary>
	/// This class helps us in the creation of Emitters and Particles.
	/// </summary>
	class EmitterHelper
	{
		Random random = new Random();

		#region Methods

		/// <summary>
		/// Generates a double value between Min and Max. If the are the same, return the
		/// Max.
		/// </summary>
		public double RandomizedDouble(RandomMinMax randomMinMax)
		{
			double minValue = randomMinMax.Min;
			double maxValue = randomMinMax.Max;
			
			// Equal ends skip the draw and return the fixed value exactly.
			if (minValue == maxValue)
			{
				return maxValue;
			}
			
			return (minValue + random.NextDouble() * (maxValue - minValue));
		}
		#endregion
	}
}
