/*
 * Exposes the 2D preview options as one bindable string. Reading it serializes the held
 * Preview2DOptions. Writing a different string deserializes it, gives the resulting representation
 * options to the embedded Representation2DOptionsControl and subscribes to their change events.
 * Any later representation change raises PropertyChanged for the string property, so a data
 * binding reads the text again. The layout puts that editor on the "View options" tab beside a
 * hidden, empty "Options" tab.
 */
using ValvoNia.UI;
namespace Jalvavel.Forms.Plm.ProjectManager;
/// <summary>
/// Editeur des options de prévisualisation 2D
/// </summary>
public class Preview2DOptionsControl
  : SpUserControl
  , System.ComponentModel.INotifyPropertyChanged
{
  #region SERIALISER/DESERIALISER

  /// <summary>
  /// Option bindable de serialisation/désérialisation en texte
  /// </summary>
  [
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Category("SelbeRel"),
    System.ComponentModel.Bindable(true)
  ]
  public string Preview2DOptionsBindable
  {
    get
    {
      // The text is rebuilt on each read rather than cached, so edits made to PreviewOptions since
      // the last write appear in the returned string.
      return ElnoRa.Graphics.Options.Preview2DOptions.Serialize(PreviewOptions);
    }
    set
    {
      // Comparing serialized forms avoids replacing the options object when a binding writes back
      // the same string it just read.
      if(ElnoRa.Graphics.Options.Preview2DOptions.Serialize(PreviewOptions) != value)
      {
        PreviewOptions = ElnoRa.Graphics.Options.Preview2DOptions.Deserialize(value);
        // When the child editor has not been created yet, only PreviewOptions is updated.
        if(ucRepresentationOptions is object)
        {
          ucRepresentationOptions.PreviewOptions = PreviewOptions.RepresentationOptions;
          // This subscription links edits made in the child editor to PropertyChanged for
          // Preview2DOptionsBindable.
          ucRepresentationOptions.PreviewOptions.PropertyChanged += RepresentationOptions_PropertyChanged;
        }

      }
    }
  }

  #endregion SERIALISER/DESERIALISER

  /// <summary>
  /// Sérialisation - désérialisation des options de prévue 2d
  /// </summary>
  private ElnoRa.Graphics.Options.Preview2DOptions PreviewOptions = default;

  #region EVENTS

  /// <summary>
  /// Evenement changement de valeurs
  /// </summary>
  public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

  /// <summary>
  /// Whatever representation property changed, the whole serialized string is reported as changed,
  /// since that string covers all of them.
  /// </summary>
  private void RepresentationOptions_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => OnPropertyChanged(nameof(Preview2DOptionsBindable));

  /// <summary>
  /// Notification de changement
  /// </summary>
  /// <param name="propertyName"></param>
  public virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

  #endregion EVENTS

  /// <summary>
  /// Constructeur
  /// </summary>
  public Preview2DOptionsControl() : base()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Disposal
  /// </summary>
  /// <param name="disposing"></param>
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      if (components != null)
        components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// tiOptions comes first in Tabs but is set invisible, leaving the View options tab, which holds
  /// the representation editor, as the visible one.
  /// </summary>
  private void InitializeComponent()
  {
    tabControl = new DevComponents.DotNetBar.SuperTabControl();
    superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
    ucRepresentationOptions = new ElnoRa.Data.Cad.Representation2DOptionsControl();
    stiViewOpt = new DevComponents.DotNetBar.SuperTabItem();
    ukd = new DevComponents.DotNetBar.SuperTabControlPanel();
    tiOptions = new DevComponents.DotNetBar.SuperTabItem();
    ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
    tabControl.SuspendLayout();
    superTabControlPanel1.SuspendLayout();
    SuspendLayout();
    // 
    // tabControl
    // 
    tabControl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
    tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
    tabControl.CloseButtonOnTabsVisible = false;
    tabControl.Controls.Add(superTabControlPanel1);
    tabControl.Controls.Add(ukd);
    tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
    tabControl.ForeColor = System.Drawing.Color.Black;
    tabControl.Location = new System.Drawing.Point(0, 0);
    tabControl.Name = "tabControl";
    tabControl.ReorderTabsEnabled = true;
    tabControl.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
    tabControl.SelectedTabIndex = 0;
    tabControl.Size = new System.Drawing.Size(533, 344);
    tabControl.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    tabControl.TabIndex = 5;
    tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] { tiOptions, stiViewOpt });
    tabControl.Text = "Preview Options 2D";
    tabControl.ControlBox.CloseBox.Name = "";
    // 
    // Subitems
    // 
    tabControl.ControlBox.MenuBox.Name = "";
    tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { tabControl.ControlBox.MenuBox, tabControl.ControlBox.CloseBox });
    tabControl.ControlBox.Name = "";
    // 
    // superTabControlPanel1
    // 
    superTabControlPanel1.Controls.Add(ucRepresentationOptions);
    superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
    superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
    superTabControlPanel1.Name = "superTabControlPanel1";
    superTabControlPanel1.Size = new System.Drawing.Size(533, 319);
    superTabControlPanel1.TabIndex = 1;
    superTabControlPanel1.TabItem = stiViewOpt;
    // 
    // ucRepresentationOptions
    // 
    ucRepresentationOptions.Dock = System.Windows.Forms.DockStyle.Fill;
    ucRepresentationOptions.Location = new System.Drawing.Point(0, 0);
    ucRepresentationOptions.Name = "ucRepresentationOptions";
    ucRepresentationOptions.PreviewOptions = null;
    ucRepresentationOptions.ShowSectionsColumns = false;
    ucRepresentationOptions.Size = new System.Drawing.Size(533, 319);
    ucRepresentationOptions.TabIndex = 1;
    // 
    // stiViewOpt
    // 
    stiViewOpt.AttachedControl = superTabControlPanel1;
    stiViewOpt.GlobalItem = false;
    stiViewOpt.Name = "stiViewOpt";
    stiViewOpt.Text = "View options";
    // 
    // ukd
    // 
    ukd.Dock = System.Windows.Forms.DockStyle.Fill;
    ukd.Location = new System.Drawing.Point(0, 25);
    ukd.Name = "ukd";
    ukd.Size = new System.Drawing.Size(533, 319);
    ukd.TabIndex = 0;
    ukd.TabItem = tiOptions;
    // 
    // tiOptions
    // 
    tiOptions.AttachedControl = ukd;
    tiOptions.GlobalItem = false;
    tiOptions.Name = "tiOptions";
    tiOptions.Text = "Options";
    tiOptions.Visible = false;
    // 
    // Preview2DOptionsControl
    // 
    Controls.Add(tabControl);
    Name = "Preview2DOptionsControl";
    Size = new System.Drawing.Size(533, 344);
    ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
    tabControl.ResumeLayout(false);
    superTabControlPanel1.ResumeLayout(false);
    ResumeLayout(false);

  }

  internal DevComponents.DotNetBar.SuperTabControl tabControl;
  private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
  /// <summary>
  /// It is created with PreviewOptions set to null, and it gets the deserialized representation
  /// options from the Preview2DOptionsBindable setter.
  /// </summary>
  internal ElnoRa.Data.Cad.Representation2DOptionsControl ucRepresentationOptions;
  internal DevComponents.DotNetBar.SuperTabItem stiViewOpt;
  private DevComponents.DotNetBar.SuperTabControlPanel ukd;
  public DevComponents.DotNetBar.SuperTabItem tiOptions;
  private System.ComponentModel.IContainer components;
}
