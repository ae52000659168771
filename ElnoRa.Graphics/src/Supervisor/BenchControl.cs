/*
 * Preview-type graphic control that installs a BenchMenu when its menu loads and accepts only the
 * SupervisorPreview manager type.
 */
using System;

namespace ElnoRa.Graphics.Supervisor
{
    public class BenchControl : GraphicControl
    {
        public BenchControl()
        {
            type = ControlType.Preview;
        }

        protected override void LoadMenu()
        {
            // The bench menu is assigned before base.LoadMenu is called.
            menu = new BenchMenu(this);
            base.LoadMenu();
        }

        public override void AddManager(ManagerType type)
        {
            if(type == ManagerType.SupervisorPreview)
            {
                base.AddManager(type);
            }
            else
            {
                // Any other manager type is refused here rather than passed to the base.
                throw new InvalidOperationException("Only SupervisorPreview manager is supported.");
            }
        }
    }
}
