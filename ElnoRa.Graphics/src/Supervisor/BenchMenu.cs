/*
 * Menu for bench controls. Build adds no items of its own and only calls the base Build.
 */
namespace ElnoRa.Graphics.Supervisor
{
    public class BenchMenu : GraphicMenu
    {
        internal BenchMenu(GraphicControl control)
            : base(control)
        { }


        public override void Build()
        {
            base.Build();
        }
    }
}
