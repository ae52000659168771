/*
 * A Windows Forms dialog for export options that shows and hides its tabs, panels and text boxes
 * according to which machine-unit and controller check boxes are ticked. The controls are held as
 * fields and are created by InitializeComponent in the constructor. Every handler below reads the
 * current Checked state of the relevant check boxes and ignores sender and event arguments, so the
 * result depends only on that state, not on which control raised the event. A third handler brings
 * the General tab to the front.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using ValvoNia.UI.Cad.Controls;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Interfaces.Plm.Common;
using Jalvavel.Forms.Data.Link;
using SpDoubleInput = ValvoNia.UI.SpDoubleInput;
using SpComboBox = ValvoNia.UI.SpComboBox;
namespace Jalvavel.Interfaces.Plm.Velsato.Export{
	[Serializable()]
	public partial class FormExportOptions : FormBaseExportOptions
	{
		private IContainer components;
		/// <summary>
		/// Tab strip holding the General, Mark, profile, offset, speed, nibbling and punching tabs;
		/// Przi_HasClickedSelectAGapBetweenDevice switches its selected tab.
		/// </summary>
		internal TabStrip tsOptions;
		internal TabItem tiGeneral;
		internal TabItem tiMark;
		internal TabItem tiProfilesAFPS;
		private PanelEx pnlProfilesAFPS;
		internal SymmetriesExportControl dstvSymmetriesExportOptionsAFPS;
		private PanelEx pnlMark;
		private SpDoubleInput spDblInSRS;
		private PanelEx pnlGeneral;
		internal RadioButtonPanel pnlMachine;
		internal GroupPanel gpnlOptions;
		internal CheckBoxX cbLineNumbering;
		/// <summary>
		/// Of the two controller boxes, only rbSiemens840Di is read by the code here; rbFagor's
		/// state matters only through how it leaves rbSiemens840Di.
		/// </summary>
		internal CheckBoxX rbFagor;
		internal CheckBoxX rbSiemens840Di;
		/// <summary>
		/// Visible only while cbAFPS is checked, whereas tiOffsetTDK further down follows cbTDK.
		/// </summary>
		internal TabItem tiOffsetAFPS;
		internal PanelEx pnlOffsetAFPS;
		private SpDoubleInput spDi1;
		private LabelX labelX9;
		private LabelX labelX10;
		private LabelX labelX7;
		private LabelX labelX8;
		private LabelX labelX6;
		private LabelX labelX5;
		private LabelX lblOffsetsMarking;
		private LabelX lblOffsetsCutting;
		private SpDoubleInput spDiMarking;
		private SpDoubleInput spDiCutting;
		private SpDoubleInput spDi6;
		private SpDoubleInput spDi5;
		private SpDoubleInput spDi4;
		private SpDoubleInput spDi3;
		private SpDoubleInput spDi2;
		internal GroupPanel gpOffsets;
		internal GroupPanel gpXPunching;
		private LabelX lblCMFunction;
		internal GroupPanel gpPunchingDevice;
		private LabelX lblYcode;
		private LabelX lblMFunction;
		private LabelX lblDiameter;
		internal TableLayoutPanel tlpPunchingDevice;
		internal SpTextBox sptbPcode;
		internal AutoMarkProfileOptions autoMarkProfileOptions;
		internal RadioButtonPanel pnlUnit;
		internal CheckBoxX checkBoxX1;
		internal CheckBoxX checkBoxX2;
		private LabelX lblLigne;
		internal GroupPanel gpPinces;
		private LabelX labelX1;
		private LabelX labelX2;
		private LabelX labelX3;
		private LabelX labelX4;
		private LabelX labelX11;
		private LabelX labelX12;
		private TextBoxX tbDiameter6;
		private TextBoxX tbMfunction6;
		private TextBoxX tbYcode6;
		private TextBoxX tbLev6;
		private TextBoxX tbDiameter5;
		private TextBoxX tbMfunction5;
		private TextBoxX tbYcode5;
		private TextBoxX tbLev5;
		private TextBoxX tbDiameter4;
		private TextBoxX tbMfunction4;
		private TextBoxX tbYcode4;
		private TextBoxX tbLev4;
		private TextBoxX tbDiameter3;
		private TextBoxX tbMfunction3;
		private TextBoxX tbYcode3;
		private TextBoxX tbLev3;
		private TextBoxX tbDiameter2;
		private TextBoxX tbMfunction2;
		private TextBoxX tbYcode2;
		private TextBoxX tbLev2;
		private TextBoxX tbDiameter1;
		private TextBoxX tbMfunction1;
		private TextBoxX tbYcode1;
		private LabelX lblLevel;
		private TextBoxX tbLev1;
		private LabelX lblClose;
		private LabelX lblOpen;
		internal BindingSource bsOptions;
		internal GroupPanel gpParameters;
		private LabelX lblSinoscriptSpeed;
		private SpDoubleInput diSinoscriptSpeed;
		private LabelX lblOriginYZ;
		private LabelX lblGearingX;
		private SpDoubleInput diOriginYZ;
		private SpDoubleInput diGearingX;
		internal RadioButtonPanel rbMachine;
		/// <summary>
		/// cbTDK and cbAFPS are the two flags that cbMachineUnit_CheckedChanged reads to decide
		/// which machine-specific tabs and panels appear.
		/// </summary>
		internal CheckBoxX cbTDK;
		internal CheckBoxX cbAFPS;
		private PanelEx pnlOffsetTDK;
		private LabelX lblZP2;
		private LabelX lblZP1;
		private LabelX lblMarking;
		private LabelX lblSaw;
		private LabelX lblHead3;
		private LabelX lblHead2;
		private LabelX lblHead1;
		private LabelX lblM24;
		private LabelX lblM25;
		private LabelX lblM22;
		private LabelX lblM23;
		internal GroupPanel gpRollers;
		internal GroupPanel gpAngles;
		internal GroupPanel gpCoefficient;
		private LabelX lblR99;
		internal GroupPanel gpVice2;
		private LabelX lblM28M29;
		private LabelX lblM26M27;
		internal GroupPanel gpX;
		internal GroupPanel gpVice;
		internal TabItem tiOffsetTDK;
		internal CheckBoxX cbS11;
		private PanelEx pnlSpeed;
		private PanelEx pnlGen;
		internal GroupPanel gpDrilling;
		internal SpDoubleInput diDeltaY;
		internal SpDoubleInput diDeltaZ;
		internal SpDoubleInput diDeltaW;
		internal LabelX lblZ;
		internal LabelX lblY;
		internal LabelX lblW;
		internal GroupPanel pgSaw;
		internal SpDoubleInput diSawECD;
		internal SpDoubleInput diSawDiameter;
		internal SpDoubleInput diSawCoef;
		internal LabelX lblGenDiameter;
		internal LabelX lblGenEndCutDistance;
		internal LabelX lblGenCoef;
		internal SpDoubleInput diSawSpeed;
		internal LabelX lblGenSpeed;
		internal SpDoubleInput diSawFeed2;
		internal SpDoubleInput diSawFeed3;
		internal SpDoubleInput diSawFeed1;
		internal LabelX lblGenFeed3;
		internal LabelX lblGenFeed2;
		internal LabelX lblGenFeed1;
		internal SpDoubleInput diSawX;
		internal SpDoubleInput diSawY;
		internal LabelX lblSawY;
		internal LabelX lblSawX;
		internal CheckBoxX cbFlangeCutting;
		internal PanelEx pnlGenAFPS;
		internal PanelEx pnlGenTDK;
		internal TabItem tiSpeedTDK;
		internal SP_DataGridView spdgvSpeed;
		private GroupPanel gpSpeedTDK;
		private PanelEx pnlV1;
		internal SpTextBox tbV1;
		private LabelX lblV1;
		private BindingSource speedsBindingSource;
		internal CheckBoxX cbOceanClipper;
		private PanelEx pnlPunching;
		internal SP_DataGridView spdgvPunching;
		private BindingSource ofsPunchesBindingSource;
		internal DrivingQuadrant drivingQuadrant;
		internal GroupPanel gpFormat;
		internal SpComboBox cbFormat;
		/// <summary>
		/// The six tbOpen and six tbClose boxes are shown or hidden together by
		/// rbController_CheckedChanged, following rbSiemens840Di.
		/// </summary>
		internal TextBoxX tbClose6;
		internal TextBoxX tbOpen6;
		internal TextBoxX tbClose5;
		internal TextBoxX tbOpen5;
		internal TextBoxX tbClose4;
		internal TextBoxX tbOpen4;
		internal TextBoxX tbClose3;
		internal TextBoxX tbOpen3;
		internal TextBoxX tbClose2;
		internal TextBoxX tbOpen2;
		internal TextBoxX tbClose1;
		internal TextBoxX tbOpen1;
		private PanelEx pnlNibbling;
		internal NibblingOptionControl nibblingOptionControl;
		internal TabItem tiNibbling;
		internal TabItem tiPunching;
		private SpTableLayoutPanel sP_TableLayoutPanel1;
		internal TextBoxX diY2;
		internal TextBoxX diZ2;
		internal TextBoxX diW3;
		internal TextBoxX diY3;
		internal TextBoxX diZ3;
		internal LabelX labelX16;
		internal LabelX labelX17;
		internal LabelX labelX18;
		internal LabelX labelX19;
		internal LabelX labelX20;
		internal LabelX labelX21;
		internal LabelX lblS11;
		internal LabelX lblS12;
		internal LabelX lblS13;
		internal LabelX lblS14;
		internal LabelX lblS15;
		internal LabelX lblS16;
		internal LabelX lblS17;
		internal LabelX lblS18;
		internal TextBoxX diS15;
		internal TextBoxX diS16;
		internal TextBoxX diS17;
		internal TextBoxX diS18;
		internal TextBoxX diS11;
		internal TextBoxX diS12;
		internal TextBoxX diS13;
		internal TextBoxX diS14;
		internal TextBoxX diSaw;
		internal TextBoxX diHead3;
		internal TextBoxX diHead1;
		internal TextBoxX diHead2;
		internal TextBoxX diMarking;
		internal TextBoxX diZeroPoint2;
		internal TextBoxX diZeroPoint1;
		internal TextBoxX diM28M29;
		internal TextBoxX diM26M27;
		internal PanelEx pnlMarkAFPS;
		internal RadioButtonPanel rbpMarkingDevice;
		internal CheckBoxX cbSignoScript;
		internal CheckBoxX cbNone;
		internal CheckBoxX cbSignomat;
		private SpTextBox tbToolCode;
		private LabelX labelX13;
		private SpTextBox spTextBox2;
		private SpTextBox tbMarkingString;
		private LabelX labelX15;
		private LabelX labelX14;
		internal PanelEx pnlMarkTDK;
		internal RadioButtonPanel rbpMarkingDeviceTDK;
		internal CheckBoxX cbSignoSciptTDK;
		internal CheckBoxX cbNoneTDK;
		internal CheckBoxX cbDisk;
		private LabelX lblCoefficientMarking;
		private SpTextBox tbCoefficient;
		private SpTextBox tbMinimum;
		private SpTextBox tbF13;
		private LabelX lblMinimum;
		private LabelX lblQ13;
		private SpTextBox tbQ13;
		private LabelX lblF13;
		internal GroupPanel groupPanel1;
		internal TextBoxX diR99;
		internal TextBoxX diM24;
		internal TextBoxX diM25;
		internal TextBoxX diM22;
		internal TextBoxX diM23;
		internal TextBoxX diW2;
		internal TextBoxX diW1;
		internal TextBoxX diY1;
		internal TextBoxX diZ1;
		private GroupPanel gpMarkingParametersAFPS;
		private GroupPanel gpMarkingParametersTDK;
		internal SpTextBox sptbDecimals;
		private LabelX lblDecimals;

		/// <summary>
		/// InitializeComponent has to run here before any handler can fire, because the handlers
		/// dereference control fields that are only assigned once the controls are created.
		/// </summary>
		public FormExportOptions()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Recomputes the visibility of nine tabs and panels from both check boxes at once, so one
		/// handler can serve either box. Example: cbAFPS checked and cbTDK unchecked makes the AFPS
		/// offset tab, both AFPS panels and the nibbling and punching tabs visible, and hides both
		/// TDK panels and the TDK offset and speed tabs. With both boxes unchecked, all nine are
		/// hidden; with both checked, all nine are shown.
		/// </summary>
		private void cbMachineUnit_CheckedChanged(object sender, EventArgs e)
		{
			tiOffsetAFPS.Visible = cbAFPS.Checked;
			((Control)pnlMarkAFPS).Visible = cbAFPS.Checked;
			((Control)pnlGenAFPS).Visible = cbAFPS.Checked;
			((Control)pnlMarkTDK).Visible = cbTDK.Checked;
			((Control)pnlGenTDK).Visible = cbTDK.Checked;
			// The TDK side gets two tabs, offset and speed, in addition to its two panels.
			tiOffsetTDK.Visible = cbTDK.Checked;
			tiSpeedTDK.Visible = cbTDK.Checked;
			// Nibbling and punching have no TDK counterpart, so they follow cbAFPS alone.
			tiNibbling.Visible = cbAFPS.Checked;
			tiPunching.Visible = cbAFPS.Checked;
		}

		/// <summary>
		/// Shows the twelve open and close text boxes only while rbSiemens840Di is checked; in any
		/// other state, for example rbFagor checked and rbSiemens840Di unchecked, all twelve are
		/// hidden. Hiding a text box does not clear its Text, so values typed earlier stay in place
		/// and reappear when the box is shown again.
		/// </summary>
		private void rbController_CheckedChanged(object sender, EventArgs e)
		{
			((Control)tbOpen1).Visible = rbSiemens840Di.Checked;
			((Control)tbOpen2).Visible = rbSiemens840Di.Checked;
			((Control)tbOpen3).Visible = rbSiemens840Di.Checked;
			((Control)tbOpen4).Visible = rbSiemens840Di.Checked;
			((Control)tbOpen5).Visible = rbSiemens840Di.Checked;
			((Control)tbOpen6).Visible = rbSiemens840Di.Checked;
			((Control)tbClose1).Visible = rbSiemens840Di.Checked;
			((Control)tbClose2).Visible = rbSiemens840Di.Checked;
			((Control)tbClose3).Visible = rbSiemens840Di.Checked;
			((Control)tbClose4).Visible = rbSiemens840Di.Checked;
			((Control)tbClose5).Visible = rbSiemens840Di.Checked;
			((Control)tbClose6).Visible = rbSiemens840Di.Checked;
		}

		/// <summary>
		/// Handler that ignores its arguments and only brings the General tab to the front.
		/// </summary>
		private void Przi_HasClickedSelectAGapBetweenDevice(object sender, EventArgs e)
		{
			// Assigning SelectedTab switches to tiGeneral whatever tab is current; if tiGeneral is
			// already selected, the view stays as it is.
			tsOptions.SelectedTab = tiGeneral;
		}
	}
}
