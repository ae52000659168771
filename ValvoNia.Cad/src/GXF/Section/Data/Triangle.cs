namespace ValvoNia.Cad.GXF.Section.Data
{
    /// <summary>
    /// Clase de triangulo
    /// </summary>
    class Triangle
    {
        #region Private Fields

        /// <summary>
        /// Primer vertice
        /// </summary>
        private int v1;

        /// <summary>
        /// Segundo vertice
        /// </summary>
        private int v2;

        /// <summary>
        /// Tercer vertice
        /// </summary>
        private int v3;

        #endregion

        #region Public Properties

        /// <summary>
        /// Primer vertice
        /// </summary>
        public int V1 { get { return this.v1; } set { this.v1 = value; } }

        /// <summary>
        /// Segundo vertice
        /// </summary>
        public int V2 { get { return this.v2; } set { this.v2 = value; } }

        /// <summary>
        /// Tercer vertice
        /// </summary>
        public int V3 { get { return this.v3; } set { this.v3 = value; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Triangle"/> class.
        /// </summary>
        public Triangle()
        {
            // The parameterless constructor marks every vertex as -1, so a triangle built with no
            // indices can be told apart from one that points at vertex 0.
            V1 = -1;
            V2 = -1;
            V3 = -1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Triangle"/> class.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="v3">The v3.</param>
        public Triangle(int v1, int v2, int v3)
        {
            // Indices are stored as given, with no range check; nothing here ties them to a point
            // list or guards against duplicates.
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }

        #endregion
    }
}
