/*
 * Holds four public integer counters, two for O and two for X, as a mutable value type.
 */
namespace extreamTTT
{
	public struct Stats
	{
		public int highest_O;
		public int highest_X;
		public int numOf_O;
		public int numOf_X;
	}
}
