/*
 * Defines the common base for sections that can be drawn, selected and stored, each tied to a
 * coordinate layer. Subclasses provide drawing, hit testing by point or by rectangle, bounds,
 * cloning and binary read and write. The base only holds the selection, visibility and type values
 * as plain settable properties. It also keeps the coordinate layer passed at construction in a
 * protected field for subclasses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.IO;
using Collector;
namespace ResultView.FunctionClass {
	public abstract class Section {
		private bool selected;
		private bool isShown;
		private SectionType type;
		/// <summary>
		/// Assigned by the constructor and available to subclasses for their drawing and
		/// hit-testing work.
		/// </summary>
		protected Collector.CoordinateLayer Coord;
		public abstract void Draw(System.Drawing.Graphics grh);
		public abstract bool Select(System.Drawing.Point pt);
		public abstract bool Select(System.Drawing.Rectangle rect);
		public abstract AreaRect GetAreaRect();
		public abstract Section Clone();
		public abstract bool Read(System.IO.BinaryReader br);
		public abstract bool Write(System.IO.BinaryWriter bw);
		
		public bool Selected {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return selected;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]set {
				selected = value;
			}
		}
		
		public bool IsShown {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return isShown;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]set {
				isShown = value;
			}
		}
		
		public SectionType Type {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return type;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]set {
				type = value;
			}
		}
		
		/// <summary>
		/// Only the coordinate layer is set here. Selected and IsShown start false, and Type starts
		/// at its default enum value.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public Section(CoordinateLayer coord) {
			Coord = coord;
		}
	}
}
