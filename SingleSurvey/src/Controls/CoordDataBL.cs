/*
 * Holds one mutable pair of doubles: B reads and writes the latitude field, and L the longitude
 * field. Nothing checks range or units, so any double, NaN included, is stored as given.
 */
namespace SingleSurvey.Controls
{
	public class CoordDataBL
	{
		private double latitude;

		private double longitude;

		public double B
		{
			// NoInlining keeps every accessor here a separate call rather than inlined code.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return latitude;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				latitude = value;
			}
		}

		public double L
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return longitude;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				longitude = value;
			}
		}
	}
}
