/*
 * Holds five public double coefficients, ValueA to ValueE, each starting at zero.
 */
using System.Runtime.CompilerServices;
namespace TideCorrect.Grid {
    partial class CoefficientSet {
	public  double ValueA;
	public  double ValueB;
	public  double ValueC;
	public  double ValueD;
	public  double ValueE;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public  CoefficientSet(){}
    }
}
