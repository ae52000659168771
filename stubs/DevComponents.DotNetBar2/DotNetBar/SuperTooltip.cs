// Stand-in for DevComponents.DotNetBar.SuperTooltip of the DevComponents DotNetBar control library
// (not served by any registry): keeps the tooltip of each component; shown as a plain Windows Forms tooltip where the component is a control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTooltip : Component
    {
        private readonly Dictionary<object, SuperTooltipInfo> _infos = new Dictionary<object, SuperTooltipInfo>();
        private readonly ToolTip _toolTip = new ToolTip();

        public SuperTooltip()
        {
        }

        public SuperTooltip(IContainer container)
        {
            container.Add(this);
        }

        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public int TooltipDuration { get; set; }

        /// <summary>Whether tooltips show at all.</summary>
        public bool Enabled
        {
            get { return _toolTip.Active; }
            set { _toolTip.Active = value; }
        }

        /// <summary>The library's own component licence key; the stand-in only keeps it.</summary>
        public string LicenseKey { get; set; }

        public SuperTooltipInfo DefaultTooltipSettings { get; set; } = new SuperTooltipInfo();

        /// <summary>Whether ShowTooltip(source) places the tooltip just below the control rather than at the pointer.</summary>
        public bool PositionBelowControl { get; set; } = true;

        /// <summary>The widest a tooltip may grow; the stand-in only keeps it.</summary>
        public int MaximumWidth { get; set; }

        public void SetSuperTooltip(object component, SuperTooltipInfo info)
        {
            if (info == null)
                _infos.Remove(component);
            else
                _infos[component] = info;
            if (component is Control control)
                _toolTip.SetToolTip(control, info == null ? null : info.BodyText);
        }

        public SuperTooltipInfo GetSuperTooltip(object component)
        {
            SuperTooltipInfo info;
            return _infos.TryGetValue(component, out info) ? info : null;
        }

        public void ShowTooltip(object source)
        {
            SuperTooltipInfo info = GetSuperTooltip(source);
            SuperTooltipEventArgs e = new SuperTooltipEventArgs(source, info);
            BeforeTooltipDisplay?.Invoke(this, e);
            if (!e.Cancel && source is Control control && info != null)
            {
                if (PositionBelowControl)
                    _toolTip.Show(info.BodyText, control, 0, control.Height);
                else
                    _toolTip.Show(info.BodyText, control);
            }
        }

        /// <summary>Shows the source's tooltip with its top-left corner at a point in screen coordinates.</summary>
        public void ShowTooltip(object source, Point screenLocation)
        {
            SuperTooltipInfo info = GetSuperTooltip(source);
            SuperTooltipEventArgs e = new SuperTooltipEventArgs(source, info);
            BeforeTooltipDisplay?.Invoke(this, e);
            if (!e.Cancel && source is Control control && info != null)
                _toolTip.Show(info.BodyText, control, control.PointToClient(screenLocation));
        }

        public void HideTooltip()
        {
            foreach (object component in _infos.Keys)
            {
                if (component is Control control)
                    _toolTip.Hide(control);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
