/*
 * Abstract base that sets the control type to Preview for every bench manager derived from it.
 */
namespace ElnoRa.Graphics.Supervisor
{
    public abstract class BenchManager : GraphicManager
    {
        public BenchManager(GraphicControl control)
            : base(control)
        {
            controlType = ControlType.Preview;
        }
    }
}
