/*
 * Mutable point with planar coordinates X and Y plus a third value V, which Triangulation stores
 * as the z of each record. The setters let a vertex change after it is stored, but Triangulation
 * computes its ranges and duplicate check only when a point is added.
 */
namespace ResultView.FunctionClass
{
    using System.Runtime.CompilerServices;

    public class Vertex
    {
        private double x;

        private double y;

        private double v;

        public double X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.x;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.x = value;
            }
        }

        public double Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.y;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.y = value;
            }
        }

        public double V
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.v;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.v = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vertex()
        {
            this.x = 0d;
            this.y = 0d;
            this.v = 0d;
        }

        /// <summary>
        /// V is set to zero, the same as in the parameterless constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vertex(double x, double y)
        {
            this.x = x;
            this.y = y;
            this.v = 0d;
        }

        /// <summary>
        /// The third argument is stored as V; Triangulation passes its z here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vertex(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.v = z;
        }
    }
}
