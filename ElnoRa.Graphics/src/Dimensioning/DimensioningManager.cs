
namespace ElnoRa.Graphics.Dimensioning
{
	/// <summary>
	/// Manages Dimensioning control
	/// </summary>
	public abstract class DimensioningManager : GraphicManager
    {
        #region 1. CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public DimensioningManager(GraphicControl control) : base(control)
		{
            //INITIALIZE TYPE
            base.controlType = ControlType.Dimensioning;
        }
        #endregion
    }
}
