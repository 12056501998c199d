namespace ResultView.FunctionClass
{
    /// <summary>
    /// A triangle of the Delaunay mesh over the X and Y of its three vertices. Edges is filled by the contour
    /// tracer with the edges it shares with its neighbours.
    /// </summary>
    public class Triangle
    {
        private readonly Vertex vertex1;
        private readonly Vertex vertex2;
        private readonly Vertex vertex3;
        private readonly Edge[] edges = new Edge[3];

        public Triangle(Vertex vertex1, Vertex vertex2, Vertex vertex3)
        {
            this.vertex1 = vertex1;
            this.vertex2 = vertex2;
            this.vertex3 = vertex3;
        }

        public Vertex Vertex1
        {
            get { return vertex1; }
        }

        public Vertex Vertex2
        {
            get { return vertex2; }
        }

        public Vertex Vertex3
        {
            get { return vertex3; }
        }

        public Edge[] Edges
        {
            get { return edges; }
        }

        /// <summary>
        /// Where the point lies against the circle through the three vertices: positive inside, zero on it,
        /// negative outside (the circumcircle determinant, taken with the vertices counter-clockwise).
        /// </summary>
        public double ContainsInCircumcircle(Vertex point)
        {
            double ax = vertex1.X - point.X, ay = vertex1.Y - point.Y;
            double bx = vertex2.X - point.X, by = vertex2.Y - point.Y;
            double cx = vertex3.X - point.X, cy = vertex3.Y - point.Y;
            double det = (ax * ax + ay * ay) * (bx * cy - cx * by)
                - (bx * bx + by * by) * (ax * cy - cx * ay)
                + (cx * cx + cy * cy) * (ax * by - bx * ay);
            double orientation = (vertex2.X - vertex1.X) * (vertex3.Y - vertex1.Y) - (vertex3.X - vertex1.X) * (vertex2.Y - vertex1.Y);
            return orientation < 0 ? -det : det;
        }

        /// <summary>Whether the two triangles have a vertex (the same object) in common.</summary>
        public bool SharesVertexWith(Triangle other)
        {
            foreach (Vertex v in new Vertex[] { other.vertex1, other.vertex2, other.vertex3 })
            {
                if ((object)v == vertex1 || (object)v == vertex2 || (object)v == vertex3)
                    return true;
            }
            return false;
        }
    }
}
