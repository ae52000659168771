using ValvoNia.Cad.Graphics;
using ElnoRa.Graphics.Preview;

namespace ElnoRa.Graphics.Dimensioning
{
    /// <summary>
    /// Control options
    /// </summary>
    public sealed class DimensioningControl : PreviewControl
    {
        #region 1. CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public DimensioningControl()
        {
            //INITIALIZE TYPE
            this.type = ControlType.Dimensioning;
        }
        #endregion
    }
}
