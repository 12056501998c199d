/*
 * Event data holding a navigation coordinate, a radius and an open flag. Instances come from
 * either constructor or from Clone, which fills a new instance through the static setters. The
 * clone gets the same radius and a freshly built coordinate with the same member values. IsOpen is
 * not set by Clone, so the clone keeps its default of false.
 */
using System;

namespace Survey.Controls
{
	public class UserEventArgs : EventArgs, ICloneable
	{
		/// <summary>
		/// Casts the target, so passing anything other than a UserEventArgs throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetRadius(object target, int value)
		{
			((UserEventArgs)target).Radius = value;
		}

		internal static void SetNavigationCoord(object target, global::HCollector.FunctionClass.CoordLib value)
		{
			((UserEventArgs)target).NavigationCoord = value;
		}

		/// <summary>
		/// 导航坐标
		/// </summary>
		public HCollector.FunctionClass.CoordLib NavigationCoord
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return navigationCoord;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				navigationCoord = value;
			}
		}

		/// <summary>
		/// 当前报警半径
		/// </summary>
		public int Radius
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return radius;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				radius = value;
			}
		}

		/// <summary>
		/// 雷达控件是否展开
		/// </summary>
		public bool IsOpen;

		/// <summary>
		/// Gives the parameterless constructor a ready coordinate, so Clone can read its members
		/// without a null check.
		/// </summary>
		private HCollector.FunctionClass.CoordLib navigationCoord = new HCollector.FunctionClass.CoordLib();

		/// <summary>
		/// Only the parameterless constructor keeps this default of 100; the two-argument
		/// constructor overwrites it.
		/// </summary>
		private int radius = 100;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserEventArgs(HCollector.FunctionClass.CoordLib coordLib, int radius)
		{
			// A null coordLib is accepted here, but a later Clone would then fail when it reads
			// the coordinate's members.
			this.navigationCoord = coordLib;
			this.radius = radius;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserEventArgs()
		{
		}

		/// <summary>
		/// 克隆当前对象
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Clone()
		{
			UserEventArgs userEventArgs = new UserEventArgs();
			SetRadius(userEventArgs, radius);
			// The coordinate is copied too, so edits of the clone's point do not reach this object.
			SetNavigationCoord(userEventArgs, new HCollector.FunctionClass.CoordLib() { Name = NavigationCoord.Name, Coord = NavigationCoord.Coord, h = NavigationCoord.h, B = NavigationCoord.B, L = NavigationCoord.L, H = NavigationCoord.H });
			return userEventArgs;
		}
	}
}
