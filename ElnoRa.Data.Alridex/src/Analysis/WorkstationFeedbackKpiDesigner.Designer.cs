using DevComponents.Instrumentation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ElnoRa.Data.Alridex.Analysis
{
    internal class WorkstationFeedbackKpiDesigner : ControlDesigner
    {


        public override void Initialize(IComponent component)
        {
            base.Initialize(component);


        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);


        }
    }
}
