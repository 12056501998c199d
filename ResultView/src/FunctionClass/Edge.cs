/*
 * Models an undirected edge between two vertices, with the triangles that relate to it and the
 * contour points recorded along it. Two edges count as equal when they join the same two vertex
 * objects, compared by reference, in either direction. The hash combines the two endpoint hashes
 * so that it agrees with that equality. The triangle reference count is a plain counter that
 * callers set; nothing here ties it to the related-triangle list.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
namespace ResultView.FunctionClass {
	public class Edge {
		private Vertex startPoint;
		private Vertex endPoint;
		private List<Vertex> contourPoints;
		private int triangleRefCount;
		private List<Triangle> trianglesRelated;
		public Vertex StartPoint {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return startPoint;
			}
		}
		public Vertex EndPoint {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return endPoint;
			}
		}
		public Vertex[] ContourPoints {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return contourPoints.ToArray();
			}
		}
		public Triangle[] TrianglesRelated {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return trianglesRelated.ToArray();
			}
		}
		public int INum_TriRef {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]get {
				return triangleRefCount;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]set {
				triangleRefCount = value;
			}
		}
		
		/// <summary>
		/// Endpoints are stored as given, without checks. Both lists start empty and the reference
		/// count starts at zero.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public Edge(Vertex sPoint, Vertex ePoint) {
			startPoint = sPoint;
			endPoint = ePoint;
			trianglesRelated = new List<Triangle>();
			triangleRefCount = 0;
			contourPoints = new List<Vertex>();
		}
		
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public void AddTrianglesRelated(Triangle tri) {
			trianglesRelated.Add(tri);
		}
		
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public void AddContourPoint(Vertex vf) {
			contourPoints.Add(vf);
		}
		
		/// <summary>
		/// Delegates to the == operator, so equality does not depend on the direction of the edge.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public override bool Equals(object obj) {
			return this == (Edge)obj;
		}
		/// <summary>
		/// Runs the same either-direction reference test as ==, but without null checks, so other
		/// must not be null.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public bool SameTo(Edge other) {
			if((object)StartPoint == (object)other.StartPoint) {
				return (object)EndPoint == (object)other.EndPoint;
			}
			return (object)StartPoint == (object)other.EndPoint && (object)EndPoint == (object)other.StartPoint;
		}
		
		/// <summary>
		/// The first check covers the same instance and the case where both are null. After it,
		/// edge (A,B) equals (A,B) and also (B,A), while (A,B) does not equal (A,C).
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public static bool operator == (Edge left, Edge right) {
			if((object)left == (object)right) {
				return true;
			}
			if((object)left == null || (object)right == null) {
				return false;
			}
			if((object)left.StartPoint == (object)right.StartPoint && (object)left.EndPoint == (object)right.EndPoint) {
				return true;
			}
			return (object)left.StartPoint == (object)right.EndPoint && (object)left.EndPoint == (object)right.StartPoint;
		}
		
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public static bool operator != (Edge left, Edge right) {
			return !(left == right);
		}
		
		/// <summary>
		/// XOR is order-independent, so (A,B) and (B,A) get the same hash, which matches ==. Both
		/// endpoints must be non-null here.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public override int GetHashCode() {
			return StartPoint.GetHashCode() ^ EndPoint.GetHashCode();
		}
	}
}
