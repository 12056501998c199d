/*
 * Keeps an ordered, growable list of vertices. Callers add vertices one at a time and read them
 * back by index or as an array snapshot.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
namespace ResultView.FunctionClass {
	public class Curve {
		private List<Vertex> vertices;
		/// <summary>
		/// ToArray returns a new array, so changing the returned array does not change the curve's
		/// own list.
		/// </summary>
		public Vertex[] Items {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return vertices.ToArray();
			}
		}
		/// <summary>
		/// Returns -1 when the list is null; otherwise it returns the number of stored vertices.
		/// </summary>
		public int VertexCount {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				if(vertices == null) {
					return -1;
				}
				return vertices.Count;
			}
		}
		/// <summary>
		/// Returns null instead of throwing for a bad index. For example, with 3 vertices an idx of
		/// -1 or 3 yields null.
		/// </summary>
		public Vertex this[int idx] {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				if(VertexCount < 1 || idx < 0 || idx >= VertexCount) {
					return null;
				}
				return vertices[idx];
			}
		}
		
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public Curve() {
			vertices = new List<Vertex>();
		}
		
		/// <summary>
		/// Null items are dropped silently, so the list never holds a null entry.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public void AddVertex(Vertex item) {
			if(item == null) {
				return;
			}
			vertices.Add(item);
		}
	}
}
