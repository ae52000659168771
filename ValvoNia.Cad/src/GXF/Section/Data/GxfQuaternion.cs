using Newtonsoft.Json;

namespace ValvoNia.Cad.GXF.Section.Data
{
    /// <summary>
    /// Clase de quaternion
    /// </summary>
    class GxfQuaternion : GxfPoint
    {
        #region Public Properties       

        /// <summary>
        /// Coordinada w del quaternion
        /// </summary>
        /// <value>
        /// The w.
        /// </value>
        [JsonProperty(Order = 1)]
        public double W { get { return this.w; } set { this.w = value; } }

        /// <summary>
        /// coordinada w
        /// </summary>
        private double w;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GxfQuaternion"/> class.
        /// </summary>
        public GxfQuaternion():base()
        {
            // W starts at 1 and the base constructor sets X, Y and Z to 0, giving the identity
            // rotation (0, 0, 0, 1) instead of an all-zero quaternion.
            this.w = 1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GxfQuaternion"/> class.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="w">The w.</param>
        public GxfQuaternion(double x, double y, double z, double w)
            : base(x, y, z)
        {
            // The four values are stored as given and are not normalised, so a caller passing (0,
            // 0, 0, 2) keeps a scaled quaternion.
            this.w = w;
        }

        #endregion
    }
}
