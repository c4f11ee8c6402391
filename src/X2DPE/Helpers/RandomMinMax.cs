namespace X2DPE.Helpers
{
	/// <summary>
	/// A Helper class that allows us to define a range of random values. Pass a single value to the
	/// constructor if we're always going to want the same value, otherwise pass a min and max.
	/// </summary>
	public class RandomMinMax
	{
		double _min;
		double _max;

		#region Properties
		public double Min
		{
			get { return _min; }
			set { _min = value; }
		}
		public double Max
		{
			get { return _max; }
			set { _max = value; }
		}
		#endregion

		/// <summary>
		/// Sets both ends to one value, so EmitterHelper returns that value without a random draw.
		/// </summary>
		public RandomMinMax(double value)
			: this(value, value)
		{
		}

		/// <summary>
		/// If we pass a max and min value...
		/// </summary>
		public RandomMinMax(double min, double max)
		{
			Min = min;
			Max = max;
		}
	}
}
