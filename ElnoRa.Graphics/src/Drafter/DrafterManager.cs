/*
 * Abstract base for drafter managers, which the constructor tags with the Drafter control type.
 */
namespace ElnoRa.Graphics.Drafter
{
    /// <inheritdoc/>
    public abstract partial class DrafterManager : GraphicManager
    {
        public DrafterManager(GraphicControl control) : base(control)
        {
            this.controlType = ControlType.Drafter;
        }
    }
}
