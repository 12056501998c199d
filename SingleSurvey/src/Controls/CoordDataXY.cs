/*
 * Holds one mutable pair of doubles: N reads and writes the north field, and E the east field.
 * Setters store any double unchecked, and a new instance starts at zero for both.
 */
namespace SingleSurvey.Controls
{
	public class CoordDataXY
	{
		private double north;

		private double east;

		public double N
		{
			// Each accessor is marked NoInlining, so the JIT never inlines it into callers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return north;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				north = value;
			}
		}

		public double E
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return east;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				east = value;
			}
		}
	}
}
