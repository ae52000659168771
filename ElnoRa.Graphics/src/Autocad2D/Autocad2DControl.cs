/*
 * Configures a graphic control for 2D work: it is tagged as Autocad2D, loads a 2D-specific menu
 * before the base menu loading, and leaves menu activation updates empty.
 */
using ElnoRa.Graphics.Autocad2D;

namespace ElnoRa.Graphics.Autocad2D
{
    public sealed class Autocad2DControl : GraphicControl
    {
        public Autocad2DControl()
        {
            type = ControlType.Autocad2D;
        }

        protected override void LoadMenu()
        {
            menu = new Autocad2DMenu(this);

            base.LoadMenu();
        }

        protected internal override void UpdateMenuActivation()
        {
        }

        public override void AddManager(ManagerType type)
        {
            // Every other manager type throws InvalidOperationException, so callers may only
            // request PartAutocad2D.
            if (type == ManagerType.PartAutocad2D)
                base.AddManager(type);
            else
                throw new System.InvalidOperationException("Not available in 2D !");
        }
    }
}
