/*
 * Binds to a native library, NavFlag.dll, for two jobs: drawing numbered navigation marks on a
 * device context, and two routines that take a position, a zero point, heading, pitch and roll and
 * return an XYH. Callers pick a mark with one of the integer constants and pass it as nID to
 * DrawNavMark, with a color built by ColorRGB. The two public position wrappers negate roll before
 * forwarding to their native entry points and return the native result as is. The class keeps no
 * state, so its calls need no particular order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace SurveyLib
{
	public class NavFlag
	{
	    /// <summary>
	    /// Mark IDs for DrawNavMark's nID. Taken together, the constants below use every value from
	    /// 0 to 75, and left and right variants usually take adjacent numbers, e.g. COAST_LEFT 6
	    /// and COAST_RIGHT 7.
	    /// </summary>
	    public const int NAVFLAG_OVERRIVER1_LEFT = 	0;
	    public const int NAVFLAG_OVERRIVER1_RIGHT = 1;
	    public const int NAVFLAG_OVERRIVER2_LEFT = 	2;
	    public const int NAVFLAG_OVERRIVER2_RIGHT = 3;
	    public const int NAVFLAG_OVERRIVER3_LEFT = 	4;
	    public const int NAVFLAG_OVERRIVER3_RIGHT = 5;
	    public const int NAVFLAG_COAST_LEFT = 	6;
	    public const int NAVFLAG_COAST_RIGHT = 	7;
	    public const int NAVFLAG_NAV_LEFT1_1 = 	8;
	    public const int NAVFLAG_NAV_LEFT1_2 = 	9;
	    public const int NAVFLAG_NAV_RIGHT1_1 = 	10;
	    public const int NAVFLAG_NAV_RIGHT1_2 = 	11;
	    public const int NAVFLAG_NAV_LEFT2_1 = 	12;
	    public const int NAVFLAG_NAV_LEFT2_2 = 	13;
	    public const int NAVFLAG_NAV_RIGHT2_1 = 	14;
	    public const int NAVFLAG_NAV_RIGHT2_2 = 	15;
	    
	    /// <summary>
	    /// This group mostly reuses IDs from other groups: LEFT1_1, RIGHT1_1, LEFT2_1 and RIGHT2_1
	    /// equal the matching NAVFLAG_NAV_ IDs, and LEFT1_2 and RIGHT1_2 equal OVERRIVER1_LEFT and
	    /// OVERRIVER1_RIGHT. Only 16 and 17 are new values.
	    /// </summary>
	    public const int NAVFLAG_OVERRIVER_NAV_LEFT1_1 = 	8;
	    public const int NAVFLAG_OVERRIVER_NAV_LEFT1_2 = 	0;
	    public const int NAVFLAG_OVERRIVER_NAV_RIGHT1_1 = 	10;
	    public const int NAVFLAG_OVERRIVER_NAV_RIGHT1_2 = 	1;
	    public const int NAVFLAG_OVERRIVER_NAV_LEFT2_1 = 	12;
	    public const int NAVFLAG_OVERRIVER_NAV_LEFT2_2 = 	16;
	    public const int NAVFLAG_OVERRIVER_NAV_RIGHT2_1 = 14;
	    public const int NAVFLAG_OVERRIVER_NAV_RIGHT2_2 = 17;
	    public const int NAVFLAG_HEADEND_LEFT1 = 	18;
	    public const int NAVFLAG_HEADEND_RIGHT1 = 	19;
	    public const int NAVFLAG_HEADEND_LEFT2 = 	20;
	    public const int NAVFLAG_HEADEND_RIGHT2 = 	21;
	    public const int NAVFLAG_BUOY_LEFT = 	22;
	    public const int NAVFLAG_BUOY_RIGHT = 	23;
	    public const int NAVFLAG_CONE_LEFT1 = 	24;
	    public const int NAVFLAG_CONE_RIGHT1_1 = 	25;
	    public const int NAVFLAG_CONE_RIGHT1_2 = 	26;
	    public const int NAVFLAG_CONE_LEFT2 = 	27;
	    public const int NAVFLAG_CONE_RIGHT2_1 = 	28;
	    public const int NAVFLAG_CONE_RIGHT2_2 = 	29;
	    public const int NAVFLAG_POLE_LEFT = 	30;
	    public const int NAVFLAG_POLE_RIGHT = 	31;
	    public const int NAVFLAG_LIGHTSHIP_LEFT = 	32;
	    public const int NAVFLAG_LIGHTSHIP_RIGHT = 	33;
	    public const int NAVFLAG_LIGHTPILE_LEFT_1 = 	34;
	    public const int NAVFLAG_LIGHTPILE_LEFT_2 = 	35;
	    public const int NAVFLAG_LIGHTPILE_RIGHT_1 = 	36;
	    public const int NAVFLAG_LIGHTPILE_RIGHT_2 = 	37;
	    public const int NAVFLAG_OVERFLOW_LEFT1 = 	38;
	    public const int NAVFLAG_OVERFLOW_RIGHT1 = 	39;
	    public const int NAVFLAG_OVERFLOW_LEFT2 = 	40;
	    public const int NAVFLAG_OVERFLOW_RIGHT2 = 	41;
	    public const int NAVFLAG_CROSSCURRENT_LEFT1 = 	42;
	    public const int NAVFLAG_CROSSCURRENT_RIGHT1 = 	43;
	    public const int NAVFLAG_CROSSCURRENT_LEFT2 = 	44;
	    public const int NAVFLAG_CROSSCURRENT_RIGHT2 = 	45;
	    public const int NAVFLAG_POST_BUOY = 	46;
	    public const int NAVFLAG_CONE_BUOY = 	47;
	    public const int NAVFLAG_CONE_FLAG = 	48;
	    public const int NAVFLAG_LIGHTSHIP = 	49;
	    public const int NAVFLAG_POST_LIGHTPOLE = 	50;
	    public const int NAVFLAG_POSITION_MARK = 	51;
	    public const int NAVFLAG_NAV_BRIDGEHOLE = 	52;
	    public const int NAVFLAG_NAV_LITTLE_BRIDGEHOLE = 	53;
	    public const int NAVFLAG_NAV_PASS = 	54;
	    public const int NAVFLAG_NAV_FLOODGATE = 	55;
	    public const int NAVFLAG_WHISTLE = 	56;
	    public const int NAVFLAG_BOUNDARIES = 	57;
	    public const int NAVFLAG_WATER_DEPTH = 	58;
	    public const int NAVFLAG_RESTRICT_GATE = 	59;
	    public const int NAVFLAG_GUIDANCE = 	60;
	    public const int NAVFLAG_LEADER_FLAG = 	61;
	    public const int NAVFLAG_UNDERWATER_PIPLELINE = 	62;
	    public const int NAVFLAG_OVERHEAD_PIPLELINE = 	63;
	    public const int NAVFLAG_LIGHTHOUSE = 	64;
	    public const int NAVFLAG_LIGHTSHIP_P = 	65;
	    public const int NAVFLAG_LNB = 	66;
	    public const int NAVFLAG_SEA_LIGHTPILE = 	67;
	    public const int NAVFLAG_SEA_TELESCOPIC_LIGHTPILE1 = 68;
	    public const int NAVFLAG_SEA_TELESCOPIC_LIGHTPILE2 = 69;
	    /// <summary>
	    /// Shares 23 with NAVFLAG_BUOY_RIGHT, so both names pass the same nID to DrawNavMark.
	    /// SEA_RS_FLAG then takes the next unused number, 70.
	    /// </summary>
	    public const int NAVFLAG_SEA_LS_FLAG = 	23;
	    public const int NAVFLAG_SEA_RS_FLAG = 	70;
	    public const int NAVFLAG_SPECIAL_FLAG1 = 	71;
	    public const int NAVFLAG_SPECIAL_FLAG2 = 	72;
	    public const int NAVFLAG_NAV_STATION = 	73;
	    public const int NAVFLAG_NAV_PART = 	74;



	    /// <summary>
	    /// At 75, this is the highest ID defined here.
	    /// </summary>
	    public const int NAVFLAG_LUM_MARKER = 	75;

        /// <summary>
        /// C# structs default to sequential layout, so this is three consecutive doubles, the shape
        /// the native position functions return by value. Changing the field order or types changes
        /// how that return value is read.
        /// </summary>
        public struct XYH
		{
		    public double X;
		    public double Y;
		    public double H;
		}

        /// <summary>
        /// Draws mark nID at pt on the device context hdc. pt is passed by value as the two ints of
        /// System.Drawing.Point, and color and scale are forwarded unchanged.
        /// </summary>
        [DllImport("NavFlag.dll", EntryPoint = "DrawNavMark")]
        public static extern void DrawNavMark(IntPtr hdc, uint nID, Point pt, int color, double scale);

        // この関数は、RGB値から色｛COLOMRREF}を作成する
        [DllImport("NavFlag.dll", EntryPoint = "ColorRGB")]
        public static extern int ColorRGB(int r, int g, int b);

        /// <summary>
        /// Forwards all nine arguments in order to the native GetBoatPositionA, except roll, which
        /// is negated: a roll of 2.5 reaches native code as -2.5. NoInlining keeps this wrapper as
        /// a separate method under the JIT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYH GetBoatPositionA(double workPosX, double workPosY, double workPosH, double WorkZeroX, double WorkZeroY, double WorkZeroH, double head, double pitch, double roll)
        {
            return NativeGetBoatPositionA(workPosX, workPosY, workPosH, WorkZeroX, WorkZeroY, WorkZeroH, head, pitch, -roll);
        }

        /// <summary>
        /// Same pattern as GetBoatPositionA, but over the native GetWorkPositionA and taking a boat
        /// position in the first three arguments, with the same roll negation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYH GetWorkPositionA(double BoatPosX, double BoatPosY, double BoatPosH, double WorkZeroX, double WorkZeroY, double WorkZeroH, double head, double pitch, double roll)
        {
            return NativeGetWorkPositionA(BoatPosX, BoatPosY, BoatPosH, WorkZeroX, WorkZeroY, WorkZeroH, head, pitch, -roll);
        }
        
        /// <summary>
        /// The private imports take positional parameters p0 to p8 in the same order as the public
        /// wrappers. Because all nine are double, reordering either side swaps values with no
        /// compile error.
        /// </summary>
        [DllImport("NavFlag.dll", EntryPoint = "GetBoatPositionA")]
        private static extern XYH NativeGetBoatPositionA(double p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8);

        [DllImport("NavFlag.dll", EntryPoint = "GetWorkPositionA")]
        private static extern XYH NativeGetWorkPositionA(double p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8);
    }
}
