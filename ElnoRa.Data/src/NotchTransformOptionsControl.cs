/*
 * Shows a set of notch transform options as five measurement boxes and one integer input inside a
 * fixed-size panel, all bound through a single BindingSource. Assigning Value points that source
 * at an options object, so the inputs show its properties and write edits back to it. Unit sets
 * the unit on every measurement box. Both properties raise PropertyChanged, which lets other code
 * bind to this control through Value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.NotchTransform;
using ValvoNia.UI;

namespace ElnoRa.Data
{
  /// <summary>
  /// Lets this control be the target of simple data binding through Value.
  /// </summary>
  [DefaultBindingProperty("Value")]
  public class NotchTransformOptionsControl : SpUserControl, INotifyPropertyChanged
  {
    private Unite unit;
    /// <summary>
    /// The options object currently bound, or null. It changes only through Value, which keeps
    /// bindingSource in step with it.
    /// </summary>
    private INotchTransformOptions options;
    private System.ComponentModel.IContainer components;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    internal TexteBoxMesure tbmOffset;
    private DevComponents.DotNetBar.LabelX lblOffset;
    internal TexteBoxMesure tbmToolRadius;
    private DevComponents.DotNetBar.LabelX lblToolRadius;
    internal SpIntegerInput tbToolCode;
    private DevComponents.DotNetBar.LabelX lblToolCode;
    internal TexteBoxMesure tbmOverlap;
    private DevComponents.DotNetBar.LabelX lblOverlap;
    internal TexteBoxMesure tbmToolWidth;
    private DevComponents.DotNetBar.LabelX lblToolWidth;
    internal TexteBoxMesure tbmToolLength;
    private DevComponents.DotNetBar.LabelX lblToolLength;
    /// <summary>
    /// The only link between the options and the inputs. Each input binds a property through it
    /// with OnPropertyChanged update mode, so edits are written back as they happen. It is created
    /// inside components.
    /// </summary>
    private BindingSource bindingSource;

    /// <summary>
    /// Matches the size that InitializeComponent gives the panel, and MaximumSize and MinimumSize
    /// both return it.
    /// </summary>
    protected override Size DefaultSize => new Size(326, 221);

    /// <summary>
    /// Min and max always return DefaultSize and ignore assignment, so the control stays fixed at
    /// 326 x 221 whatever a designer or layout sets.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize { get => this.DefaultSize; set { } }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize { get => this.DefaultSize; set { } }

    [Browsable(true)]
    [Bindable(true)]
    [Category("Selberel")]
    [Description("Options liés")]
    [DefaultValue(null)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public INotchTransformOptions Value
    {
      get
      {
        return this.options;
      }

      set
      {
        // Reference comparison: assigning the same instance again neither rebinds nor raises
        // PropertyChanged, even if its contents changed.
        if (!object.ReferenceEquals(this.options, value))
        {
          this.options = value;
          // A null value rebinds the source to the interface type, so the bound fields keep their
          // schema but show no data instead of failing.
          if (this.options is not null)
            this.bindingSource.DataSource = this.options;
          else
            this.bindingSource.DataSource = typeof(INotchTransformOptions);
          this.OnPropertyChanged();
        }
      }
    }

    [Browsable(true)]
    [Bindable(true)]
    [Category("Selberel")]
    [Description("Unité")]
    [DefaultValue(Unite.Mm)]
    public Unite Unit
    {
      get
      {
        return this.unit;
      }

      set
      {
        // Assigning the unit already held skips ApplyUnit. This includes the field's initial value
        // before any assignment, so the boxes keep their current unit.
        if (this.unit != value)
        {
          this.unit = value;
          // The unit is pushed to every measurement box before observers hear of the change, so a
          // listener reading the boxes sees the new unit. The tool code field is an integer and
          // takes no unit.
          this.ApplyUnit();
          this.OnPropertyChanged();
        }
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Builds the child controls and leaves bindingSource on the interface type. A control that
    /// never receives a Value therefore shows empty fields.
    /// </summary>
    public NotchTransformOptionsControl() => this.InitializeComponent();

    /// <summary>
    /// CallerMemberName fills in the calling property, so Value and Unit raise events under their
    /// own names without string literals.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      if (this.PropertyChanged is not null)
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    private void ApplyUnit()
    {
      this.tbmOffset.SP_Unite = this.unit;
      this.tbmOverlap.SP_Unite = this.unit;
      this.tbmToolLength.SP_Unite = this.unit;
      this.tbmToolRadius.SP_Unite = this.unit;
      this.tbmToolWidth.SP_Unite = this.unit;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The container holds bindingSource, so disposing it here releases the binding source, and
        // base.Dispose releases the child controls.
        if (this.components is not null)
          this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    // NOTE: La procédure suivante est requise par le Concepteur Windows Form
    // Elle peut être modifiée en utilisant le Concepteur Windows Form.  
    // Ne la modifiez pas en utilisant l'éditeur de code.
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.tbmOffset = new TexteBoxMesure();
      this.bindingSource = new BindingSource(this.components);
      this.lblOffset = new DevComponents.DotNetBar.LabelX();
      this.tbmToolRadius = new TexteBoxMesure();
      this.lblToolRadius = new DevComponents.DotNetBar.LabelX();
      this.tbToolCode = new SpIntegerInput();
      this.lblToolCode = new DevComponents.DotNetBar.LabelX();
      this.tbmOverlap = new TexteBoxMesure();
      this.lblOverlap = new DevComponents.DotNetBar.LabelX();
      this.tbmToolWidth = new TexteBoxMesure();
      this.lblToolWidth = new DevComponents.DotNetBar.LabelX();
      this.tbmToolLength = new TexteBoxMesure();
      this.lblToolLength = new DevComponents.DotNetBar.LabelX();
      this.groupPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.bindingSource).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.tbToolCode).BeginInit();
      this.SuspendLayout();
      this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.groupPanel1.CanvasColor = SystemColors.Control;
      this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.groupPanel1.Controls.Add(this.tbmOffset);
      this.groupPanel1.Controls.Add(this.lblOffset);
      this.groupPanel1.Controls.Add(this.tbmToolRadius);
      this.groupPanel1.Controls.Add(this.lblToolRadius);
      this.groupPanel1.Controls.Add(this.tbToolCode);
      this.groupPanel1.Controls.Add(this.lblToolCode);
      this.groupPanel1.Controls.Add(this.tbmOverlap);
      this.groupPanel1.Controls.Add(this.lblOverlap);
      this.groupPanel1.Controls.Add(this.tbmToolWidth);
      this.groupPanel1.Controls.Add(this.lblToolWidth);
      this.groupPanel1.Controls.Add(this.tbmToolLength);
      this.groupPanel1.Controls.Add(this.lblToolLength);
      this.groupPanel1.DisabledBackColor = Color.Empty;
      this.groupPanel1.Dock = DockStyle.Fill;
      this.groupPanel1.Location = new System.Drawing.Point(0, 0);
      this.groupPanel1.Name = "GroupPanel1";
      this.groupPanel1.Size = new System.Drawing.Size(326, 221);
      this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groupPanel1.Style.BackColorGradientAngle = 90;
      this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderBottomWidth = 1;
      this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderLeftWidth = 1;
      this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderRightWidth = 1;
      this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderTopWidth = 1;
      this.groupPanel1.Style.CornerDiameter = 4;
      this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel1.TabIndex = 3;
      this.groupPanel1.Text = "GroupPanel1";
      this.tbmOffset.BackColor = Color.Transparent;
      this.tbmOffset.DataBindings.Add(new Binding("SP_Unite", this.bindingSource, "Offset", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbmOffset.Location = new System.Drawing.Point(158, 134);
      this.tbmOffset.Margin = new Padding(0);
      this.tbmOffset.MaximumSize = new System.Drawing.Size(1000, 20);
      this.tbmOffset.MinimumSize = new System.Drawing.Size(60, 20);
      this.tbmOffset.Name = "tbmOffset";
      this.tbmOffset.Size = new System.Drawing.Size(148, 20);
      this.tbmOffset.TabIndex = 9;
      this.tbmOffset.TextBoxBackColor = SystemColors.Window;
      this.tbmOffset.TextBoxForeColor = Color.Black;
      this.bindingSource.DataSource = typeof(INotchTransformOptions);
      this.lblOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblOffset.Location = new System.Drawing.Point(3, 134);
      this.lblOffset.Name = "LabelX8";
      this.lblOffset.Size = new System.Drawing.Size(152, 23);
      this.lblOffset.TabIndex = 8;
      this.lblOffset.Text = "Offset";
      this.tbmToolRadius.BackColor = Color.Transparent;
      this.tbmToolRadius.DataBindings.Add(new Binding("SP_Unite", this.bindingSource, "SP_ToolRadius_Unite", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbmToolRadius.Location = new System.Drawing.Point(158, 76);
      this.tbmToolRadius.Margin = new Padding(0);
      this.tbmToolRadius.MaximumSize = new System.Drawing.Size(1000, 20);
      this.tbmToolRadius.MinimumSize = new System.Drawing.Size(60, 20);
      this.tbmToolRadius.Name = "tbmToolRadius";
      this.tbmToolRadius.Size = new System.Drawing.Size(148, 20);
      this.tbmToolRadius.TabIndex = 5;
      this.tbmToolRadius.TextBoxBackColor = SystemColors.Window;
      this.tbmToolRadius.TextBoxForeColor = Color.Black;
      this.lblToolRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblToolRadius.Location = new System.Drawing.Point(3, 76);
      this.lblToolRadius.Name = "LabelX2";
      this.lblToolRadius.Size = new System.Drawing.Size(152, 23);
      this.lblToolRadius.TabIndex = 4;
      this.lblToolRadius.Text = "Rayon de l\'outil";
      this.tbToolCode.BackgroundStyle.Class = "DateTimeInputBackground";
      this.tbToolCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbToolCode.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      this.tbToolCode.DataBindings.Add(new Binding("Value", this.bindingSource, "SpToolCodeNotchTransform", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbToolCode.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
      this.tbToolCode.Location = new System.Drawing.Point(158, 166);
      this.tbToolCode.Name = "tbToolCode";
      this.tbToolCode.Size = new System.Drawing.Size(95, 20);
      this.tbToolCode.TabIndex = 11;
      this.lblToolCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblToolCode.Location = new System.Drawing.Point(3, 163);
      this.lblToolCode.Name = "LabelX5";
      this.lblToolCode.Size = new System.Drawing.Size(152, 23);
      this.lblToolCode.TabIndex = 10;
      this.lblToolCode.Text = "Code d\'identification de l\'outil";
      this.tbmOverlap.BackColor = Color.Transparent;
      this.tbmOverlap.DataBindings.Add(new Binding("SP_Unite", this.bindingSource, "SpOverlap_Unite", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbmOverlap.Location = new System.Drawing.Point(158, 105);
      this.tbmOverlap.Margin = new Padding(0);
      this.tbmOverlap.MaximumSize = new System.Drawing.Size(1000, 20);
      this.tbmOverlap.MinimumSize = new System.Drawing.Size(60, 20);
      this.tbmOverlap.Name = "tbmOverlap";
      this.tbmOverlap.Size = new System.Drawing.Size(148, 20);
      this.tbmOverlap.TabIndex = 7;
      this.tbmOverlap.TextBoxBackColor = SystemColors.Window;
      this.tbmOverlap.TextBoxForeColor = Color.Black;
      this.lblOverlap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblOverlap.Location = new System.Drawing.Point(3, 105);
      this.lblOverlap.Name = "LabelX3";
      this.lblOverlap.Size = new System.Drawing.Size(152, 23);
      this.lblOverlap.TabIndex = 6;
      this.lblOverlap.Text = "Recouvrement";
      this.tbmToolWidth.BackColor = Color.Transparent;
      this.tbmToolWidth.DataBindings.Add(new Binding("SP_Unite", this.bindingSource, "SP_ToolWidth_Unite", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbmToolWidth.Location = new System.Drawing.Point(158, 47);
      this.tbmToolWidth.Margin = new Padding(0);
      this.tbmToolWidth.MaximumSize = new System.Drawing.Size(1000, 20);
      this.tbmToolWidth.MinimumSize = new System.Drawing.Size(60, 20);
      this.tbmToolWidth.Name = "tbmToolWidth";
      this.tbmToolWidth.Size = new System.Drawing.Size(148, 20);
      this.tbmToolWidth.TabIndex = 3;
      this.tbmToolWidth.TextBoxBackColor = SystemColors.Window;
      this.tbmToolWidth.TextBoxForeColor = Color.Black;
      this.lblToolWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblToolWidth.Location = new System.Drawing.Point(3, 47);
      this.lblToolWidth.Name = "LabelX4";
      this.lblToolWidth.Size = new System.Drawing.Size(152, 23);
      this.lblToolWidth.TabIndex = 2;
      this.lblToolWidth.Text = "Largeur de l\'outil";
      this.tbmToolLength.BackColor = Color.Transparent;
      this.tbmToolLength.DataBindings.Add(new Binding("SP_Unite", this.bindingSource, "SP_ToolLength_Unite", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbmToolLength.Location = new System.Drawing.Point(158, 18);
      this.tbmToolLength.Margin = new Padding(0);
      this.tbmToolLength.MaximumSize = new System.Drawing.Size(1000, 20);
      this.tbmToolLength.MinimumSize = new System.Drawing.Size(60, 20);
      this.tbmToolLength.Name = "tbmToolLenght";
      this.tbmToolLength.Size = new System.Drawing.Size(148, 20);
      this.tbmToolLength.TabIndex = 1;
      this.tbmToolLength.TextBoxBackColor = SystemColors.Window;
      this.tbmToolLength.TextBoxForeColor = Color.Black;
      this.lblToolLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblToolLength.Location = new System.Drawing.Point(3, 18);
      this.lblToolLength.Name = "LabelX1";
      this.lblToolLength.Size = new System.Drawing.Size(152, 23);
      this.lblToolLength.TabIndex = 0;
      this.lblToolLength.Text = "Longueur de l\'outil";
      this.Controls.Add(this.groupPanel1);
      this.MaximumSize = new System.Drawing.Size(326, 221);
      this.MinimumSize = new System.Drawing.Size(326, 221);
      this.Name = "NotchTransformOptionsControl";
      this.Size = new System.Drawing.Size(326, 221);
      this.groupPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.bindingSource).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.tbToolCode).EndInit();
      this.ResumeLayout(false);
    }
  }
}
