/*
 * Wraps a WPF element of type T in a Windows Forms control so it can be placed on a form. The
 * constructor fills the control with two docked children: a themed DotNetBar panel showing the
 * type name, and an ElementHost carrying the element. Only one of the two is shown, depending on
 * IsDesigner. Derived classes can supply or clean up the element through two virtual hooks. The
 * two-argument variant exposes an element nested inside the hosted one.
 */
using ElnoRa.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    /// <summary>
    /// Host FrameworkElement so it can be placed on a form.
    /// </summary>
    [DesignTimeVisible(false)] //Only the root document element may be visible at design time
    public abstract class WpfHostControl<T> : Control
        where T : System.Windows.UIElement
    {
        private ElementHost _host;
        private T _control;
        private bool _designerVisible;
        private PanelEx _panel;

        /// <summary>
        /// since L.Text is set through declaratively to force this to be
        /// removed from the xml.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Text { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DesignerVisible
        {
            get { return _designerVisible; }
        }

        protected ElementHost ElementHost
        {
            get { return _host; }
        }

        protected T WpfControl
        {
            get { return _control; }
        }

        /// <summary>
        /// Set here and again in the constructor to the same value; it is the type handed to
        /// OnControlBuilding.
        /// </summary>
        private Type _type = typeof(T);

        public WpfHostControl()
        {
            _type = typeof(T);
            PanelEx pnl = _panel = new PanelEx();
            {
                pnl.CanvasColor = System.Drawing.SystemColors.Control;
                pnl.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
                pnl.Style.Alignment = System.Drawing.StringAlignment.Center;
                pnl.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
                pnl.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
                pnl.Style.Border = eBorderType.SingleLine;
                pnl.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
                pnl.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
                pnl.Style.GradientAngle = 90;
                pnl.Text = _type.ToString();
                // The panel and the host take opposite visibility. IsDesigner is true outside
                // design time, so at run time the WPF element shows, and in the designer the panel
                // with the type name does.
                pnl.Visible = !IsDesigner;
                pnl.Dock = DockStyle.Fill;
                Controls.Add(pnl);
            }

            _host = new ElementHost();
            _host.Enabled = true;
            _host.Dock = DockStyle.Fill;
            _host.Visible = IsDesigner;
            // A virtual call from the base constructor, so an override runs before the derived
            // constructor body and must not rely on fields that body sets.
            _control = OnControlBuilding(_type);
            _host.Child = _control;
            Controls.Add(_host);
            // The style must be enabled before assigning a transparent BackColor, because Windows
            // Forms rejects a transparent back colour on controls that do not support it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;
        }

        protected virtual T OnControlBuilding(Type type)
        {
            // T needs a public parameterless constructor; otherwise Activator throws and
            // construction fails.
            return (T)Activator.CreateInstance(type);
        }

        protected virtual void OnControlDisposing(T wpfControl)
        {
        }

        /// <summary>
        /// Hands the element to derived classes first, then detaches it from the host before
        /// disposing the host. This runs whether or not disposing is true, and the null checks make
        /// a repeated call skip the cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (null != _control)
            {
                OnControlDisposing(_control);
                _control = default(T);
            }
            if (null != _host)
            {
                Controls.Remove(_host);
                _host.Child = null;
                _host.Parent = null;
                _host.Dispose();
                _host = null;
            }

            _type = null;
            _panel = null;
            base.Dispose(disposing);
        }

        private bool IsDesigner
        {
            get
            {
                if (_designerVisible)
                    return true;
                return (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !DesignMode);
            }
        }

        /// <summary>
        /// Serialises the template to indented XAML and prints it to the console.
        /// </summary>
        public void WriteDataTemplateInOutput(System.Windows.DataTemplate dataTemplate)
        {
            var settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            using (var writer = System.Xml.XmlWriter.Create(sb, settings))
            {
                System.Windows.Markup.XamlWriter.Save(dataTemplate, writer);
            }
            Console.WriteLine(sb.ToString());
        }
    }

    [DesignTimeVisible(false)] //Only the root document element may be visible at design time
    public abstract class WpfHostControl<T, U> : WpfHostControl<T> where T : System.Windows.UIElement, WpfUserControl<U> where U : System.Windows.UIElement
    {
        /// <summary>
        /// Hides the base property to reach the U element held inside the hosted T.
        /// </summary>
        protected new U WpfControl
        {
            get { return base.WpfControl.WpfControl; }
        }

        protected WpfHostControl()
        {
        }
    }
}
