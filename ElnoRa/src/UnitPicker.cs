/*
 * Provides a small control for choosing between metric and imperial units for one kind of
 * measurement, shown as two radio-style check boxes inside a radio panel. The current unit lives
 * in the unite field. SP_Unite, SP_UniteObject and the panel's Unit notification all funnel into
 * SetUnite, which raises the property-change and UnitChanged events. SP_Type chooses the
 * measurement kind and rebuilds the translated captions through SetText, whose tradDone flag stops
 * its own caption write from re-entering through the metric box's TextChanged handler.
 */
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;

namespace ElnoRa {
  /// <summary>
  /// Data binding goes through the integer form SP_UniteObject rather than the enum property.
  /// </summary>
  [DefaultBindingProperty ( "SP_UniteObject" )]
  public class UnitPicker : SpUserControl, INotifyPropertyChanged, ICustomTradItem {

    #region protected properties
    Unite             unite;
    MeasurementType   type;
    /// <summary>
    /// True only while SetText writes the captions, so checkMetricUnit_TextChanged can tell its own
    /// write from an outside one.
    /// </summary>
    bool              tradDone = false;
    #endregion

    #region public properties


    [Category ( "SP_Configuration" )]
    [Browsable ( true )]
    [Description ( "Unite metrique ou imperial" )]
    public Unite SP_Unite {
      get {
        return unite;
      }

      set {
        // Events are raised only on a real change. The check boxes are then set to match, and a
        // value that is neither Metric nor Imperial leaves them as they are.
        if ( unite != value ) {
          SetUnite ( value );
          if ( unite == Unite.Metric ) {
            this.checkMetricUnit.Checked = true;
            this.checkImperialUnit.Checked = false;
          }
          else if ( unite == Unite.Imperial ) {
            this.checkMetricUnit.Checked = false;
            this.checkImperialUnit.Checked = true;
          }

        }
      }
    }

    [Category ( "SP_Configuration" )]
    [Browsable ( true )]
    [Description ( "Unite metrique:0 ou imperial:1" )]
    public int SP_UniteObject {
      get {
        return ( int ) unite;
      }
      set {
        // Any positive number maps to 1 and zero or a negative number to 0, so 5 gives the same
        // unit as 1 and -3 the same as 0.
        int v = value > 0 ? 1 : 0;

        SP_Unite = ( Unite ) v;
        
      }
    }
    [Category ( "SP_Configuration" )]
    [Browsable ( true )]
    [Description ( "Type de mesure à afficher" )]
    public MeasurementType SP_Type {
      get {
        return this.type;
      }
      set {
        // There is no equality check here: every assignment raises the notification, rebuilds the
        // captions and re-syncs the boxes.
        this.type = value;
        OnPropertyChanged ( "SP_TypeObject" );
        SetText();
        if ( unite == Unite.Metric ) {
          this.checkMetricUnit.Checked = true;
          this.checkImperialUnit.Checked = false;
        }
        else if ( unite == Unite.Imperial ) {
          this.checkMetricUnit.Checked = false;
          this.checkImperialUnit.Checked = true;
        }
        this.Invalidate();
      }
    }

    [Category ( "SelbeRel" )]
    [Browsable ( true )]
    public new event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged ( string propertyName ) {
      if ( PropertyChanged != null )
        PropertyChanged ( this, new PropertyChangedEventArgs ( propertyName ) );
    } //end of OnPropertyChanged

    [Category ( "SelbeRel" )]
    [Browsable ( true )]
    public event EventHandler UnitChanged;
    protected virtual void OnUnitChanged() {
      if ( UnitChanged != null )
        UnitChanged ( this, new EventArgs() );
    } 
    #endregion

    #region constructor and initialisation

    public UnitPicker() : base () {

      InitializeComponent();
      
      // This is attached after InitializeComponent, which sets no caption, so the captions stay
      // empty until SP_Type is assigned or the metric box's text changes.
      this.checkMetricUnit.TextChanged   += checkMetricUnit_TextChanged;
    }

    #endregion

    void SetText() {
      string s1 = "";
      string s2 = "";


      s1 = Traduction.TradWord ( "Mesure:" );
      s1 += "[";

      // For Length, the metric caption becomes the translation of "Mesure:" then "[", the
      // translation of "Lgt", and "]". The imperial caption gets "SystUnits:" plus the bracketed
      // "Met/Pied-pouce" translation. For Pressure, the imperial caption is only the translated
      // "SystUnits:".
      if ( type == MeasurementType.Pressure )
        s1 += Traduction.TradWord ( "Pres" );
      else if ( type == MeasurementType.Length )
        s1 += Traduction.TradWord ( "Lgt" );
      else if ( type == MeasurementType.Weight )
        s1 += Traduction.TradWord ( "Poids" );


      s1 += "]";
      s2 =  Traduction.TradWord( "SystUnits:" );
      if ( type != MeasurementType.Pressure ) {
        if ( type == MeasurementType.Length ) {
          s2 += "[";
          s2 += Traduction.TradWord ( "Met/Pied-pouce" );
          s2 += "]"; }
        else if ( type == MeasurementType.Weight ) {
          s2 += "[";
          s2 += Traduction.TradWord ( "Kg/Poid-Livre" );
          s2 += "]"; }
      }
      // Setting the metric caption fires its TextChanged. With the flag raised, the handler skips
      // SetText instead of recursing into it.
      tradDone = true;

      this.checkImperialUnit.Text = s2;
      this.checkMetricUnit.Text   = s1;
      tradDone = false;
    }

    #region private events

    private void ResUnitChanged ( object sender, PropertyChangedEventArgs e ) {
      Unite uniteBuf;

      // Only the panel's Unit notification is acted on: Value 1 means imperial and any other value
      // means metric. SetUnite is called even when the unit is unchanged, so listeners can receive
      // repeated events.
      if ( e.PropertyName == "Unit" ) {
        if ( this.radioButtonPanel1.Value == 1 )
          uniteBuf = Unite.Imperial;
        else
          uniteBuf = Unite.Metric;
        SetUnite ( uniteBuf );
      }
    } //end of check units ______________________________________________________________________________
    #endregion

    #region public methodes

    private void SetUnite ( Unite newValue ) {
      // The field is written before the events are raised, so handlers reading SP_Unite or
      // SP_UniteObject see the new value.
      unite = newValue;
      OnPropertyChanged ( "SP_Unite" );
      OnPropertyChanged ( "SP_UniteObject" );
      OnUnitChanged();
    } //set unit _______________________________________________________________________________________
    #endregion

    #region trad
    private void checkMetricUnit_TextChanged ( object sender, EventArgs e ) {
      // An outside change to the metric caption, such as a translation pass, makes SetText rebuild
      // both captions from the current type.
      if ( !tradDone ) 
        SetText();
      tradDone = false;
    }

    #region ICustomTradItem Members
    bool ICustomTradItem.TradSubItems {
      get { return false; }
    }

    void ICustomTradItem.DoTrad () {
    }
    #endregion

    #endregion

    #region INITIALISATION INTERFACE


    #region implementation du pattern disposing
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on explicit disposal; the base call runs in both
      // cases.
      if(disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    } 
    #endregion


    private IContainer components = null;
    private TableLayoutPanel tableLayoutPanel1;
    private RadioButtonPanel radioButtonPanel1;
    private CheckBoxX checkImperialUnit;
    /// <summary>
    /// Starts checked in the designer, before any unit is assigned.
    /// </summary>
    private CheckBoxX checkMetricUnit;
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.radioButtonPanel1 = new RadioButtonPanel();
      this.checkImperialUnit = new CheckBoxX();
      this.checkMetricUnit = new CheckBoxX();
      this.tableLayoutPanel1.SuspendLayout();
      this.radioButtonPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 223F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Controls.Add(this.radioButtonPanel1, 0, 0);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.MaximumSize = new Size(300, 20);
      this.tableLayoutPanel1.Margin = new Padding(0, 3, 3, 3);
      this.tableLayoutPanel1.MinimumSize = new Size(300, 20);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new Size(300, 20);
      this.tableLayoutPanel1.TabIndex = 1;
      // 
      // radioButtonPanel1
      // 
      this.radioButtonPanel1.BackColor = Color.Transparent;
      // 
      // 
      // 
      this.radioButtonPanel1.BackgroundStyle.BackColor = Color.Transparent;
      this.radioButtonPanel1.BackgroundStyle.BackColor2 = Color.Transparent;
      this.radioButtonPanel1.CanvasColor = SystemColors.Control;
      this.radioButtonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
      this.radioButtonPanel1.Controls.Add(this.checkImperialUnit);
      this.radioButtonPanel1.Controls.Add(this.checkMetricUnit);
      this.radioButtonPanel1.Dock = DockStyle.Fill;
      this.radioButtonPanel1.Location = new Point(0, 0);
      this.radioButtonPanel1.Margin = new Padding(0);
      this.radioButtonPanel1.Name = "radioButtonPanel1";
      this.radioButtonPanel1.Size = new Size(300, 20);
      // 
      // 
      // 
      this.radioButtonPanel1.Style.BackColorGradientAngle = 90;
      this.radioButtonPanel1.Style.BorderBottomWidth = 1;
      this.radioButtonPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.radioButtonPanel1.Style.BorderLeftWidth = 1;
      this.radioButtonPanel1.Style.BorderRightWidth = 1;
      this.radioButtonPanel1.Style.BorderTopWidth = 1;
      this.radioButtonPanel1.Style.CornerDiameter = 4;
      this.radioButtonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.radioButtonPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.radioButtonPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.radioButtonPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.radioButtonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.radioButtonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.radioButtonPanel1.TabIndex = 2;
      this.radioButtonPanel1.Value = 0;
      this.radioButtonPanel1.ValueObject = ((object)(0));
      this.radioButtonPanel1.PropertyChanged += ResUnitChanged; ;
      // 
      // checkImperialUnit
      // 
      this.checkImperialUnit.BackColor = Color.Transparent;
      // 
      // 
      // 
      this.checkImperialUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkImperialUnit.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.checkImperialUnit.Location = new Point(128, 3);
      this.checkImperialUnit.Name = "checkImperialUnit";
      this.checkImperialUnit.Size = new Size(109, 14);
      this.checkImperialUnit.TabIndex = 1;
      this.checkImperialUnit.TabStop = false;
      // 
      // checkMetricUnit
      // 
      this.checkMetricUnit.BackColor = Color.Transparent;
      this.checkMetricUnit.Checked = true;
      this.checkMetricUnit.CheckState = CheckState.Checked;
      this.checkMetricUnit.CheckValue = "Y";
      // 
      // 
      // 
      this.checkMetricUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkMetricUnit.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.checkMetricUnit.Location = new Point(3, 3);
      this.checkMetricUnit.Name = "checkMetricUnit";
      this.checkMetricUnit.Size = new Size(116, 14);
      this.checkMetricUnit.TabIndex = 0;
      this.Controls.Add(this.tableLayoutPanel1);
      this.MaximumSize = new Size(250, 20);
      this.MinimumSize = new Size(250, 20);
      this.Name = "UnitPicker";
      this.Size = new Size(250, 20);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.radioButtonPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    } 
    #endregion

  }  
}
