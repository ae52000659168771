/*
 * Runs a manual tool-setup dialog for a hole export. The constructor splits the given holes into
 * right-view and left-view diameter codes with Program, then fills a six-row grid of punching
 * devices with Setup, where each device's combo box offers codes from one view. Each combo change
 * runs ReadSelectedTools, which gathers the chosen codes per view, and CheckHoleToolList, which
 * colours every hole row and sets canContinue. OK builds a ManualSetupResult only when canContinue
 * is true; Cancel clears the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Eyeshot = devDept.Eyeshot;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.UI;
using ElnoRa;
using Jalvavel.Forms;
using SpComboBox = ValvoNia.UI.SpComboBox;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    public  sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup>
    {
        #region FIELDS 
        /// <summary>
        /// Export settings; the constructor reads the quadrant, the section type, the rotation flag
        /// and the six devices from it.
        /// </summary>
        private ExportOptions _Options;
        private List<PartHole> _HolesDoProgram;
        private List<PartHole> _HolesDoProgram1;
        private List<PartHole> _HolesDoProgram2;

        /// <summary>
        /// Always gets six entries from the constructor, in order; grid row N uses entry N-1.
        /// </summary>
        List<PunchingDevice> PunchingDevices = new List<PunchingDevice>();
        /// <summary>
        /// Codes currently selected on Web devices (right view) and Flange devices (left view),
        /// rebuilt on each ReadSelectedTools call.
        /// </summary>
        List<string> bradavanCodeRight = new List<string>();
        List<string> bradavanCodeLeft = new List<string>(); 
        /// <summary>
        /// Every hole code per view, filled once by Program and used as the combo choices in Setup;
        /// duplicates are kept here.
        /// </summary>
        List<string> bradavanCodeRightView = new List<string>();
        List<string> bradavanCodeLeftView = new List<string>();

        /// <summary>
        /// Set only by CheckHoleToolList; false blocks the OK button.
        /// </summary>
        bool canContinue = false;
        bool _ViewLeft;
        bool flgView;
        #endregion
        
        #region PROPERTIES 
        private ManualSetupResult resultado;
        /// <summary>
        /// Set to the chosen codes on OK and to null on Cancel; stays null if the dialog closes any
        /// other way.
        /// </summary>
        public ManualSetupResult Result
        {
            get
            {
                return resultado;
            }
            private set
            {
                resultado = value;
            }
        }
        #endregion
        #region Constructores 
        /// <summary>
        /// Builds nothing: the lists stay empty and no grid or list view is filled.
        /// </summary>
        public FormManualSetupManager()
        {

        }

        public FormManualSetupManager(List<PartHole> holes, ExportOptions options)
        {
            _HolesDoProgram = holes;
            _Options = options;
            flgView = _Options.Quadrant == QuadrantType.Right || _Options.Quadrant == QuadrantType.Left;
            // True for the Right and Top quadrants; Program uses it to swap which view a plane's
            // holes go to.
            _ViewLeft = _Options.Quadrant == QuadrantType.Right || _Options.Quadrant == QuadrantType.Top;

            PunchingDevices.Add(_Options.Device1);
            PunchingDevices.Add(_Options.Device2);
            PunchingDevices.Add(_Options.Device3);
            PunchingDevices.Add(_Options.Device4);
            PunchingDevices.Add(_Options.Device5);
            PunchingDevices.Add(_Options.Device6);
            _HolesDoProgram1 = _HolesDoProgram.Where(h => h.Plane == PartPlane.Right || h.Plane == PartPlane.RightStffener).ToList();
            _HolesDoProgram2 = _HolesDoProgram.Where(h => h.Plane == PartPlane.Left || h.Plane == PartPlane.LeftStffener).ToList();
            // Program must run before Setup, because Setup builds the combo choices from the view
            // lists that Program fills.
            Program();
            Setup();
            // Handlers are attached only after Setup has set the data sources, and
            // ReadSelectedTools then runs once directly so the rows are coloured before any user
            // change.
            Form.cbDiameter6.SelectedValueChanged += OnComboBoxTextChanged;
            Form.cbDiameter5.SelectedValueChanged += OnComboBoxTextChanged;
            Form.cbDiameter4.SelectedValueChanged += OnComboBoxTextChanged;
            Form.cbDiameter3.SelectedValueChanged += OnComboBoxTextChanged;
            Form.cbDiameter2.SelectedValueChanged += OnComboBoxTextChanged;
            Form.cbDiameter1.SelectedValueChanged += OnComboBoxTextChanged;
            ReadSelectedTools();
        }

        
        #endregion
        #region EVENTS 
        /// <summary>
        /// Must stay symmetric with UnhandleEvents, or a click handler could run twice or stay
        /// attached.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOK.Click += HandleButtonOK_Click;
            Form.btnCancel.Click += HandleButtonCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOK.Click -= HandleButtonOK_Click;
            Form.btnCancel.Click -= HandleButtonCancel_Click;
        }

        public void Program()
        {
            Form.lvDiameters.Columns.Add("Quadrant", 100);
            Form.lvDiameters.Columns.Add("Diameter", 100);

            foreach (var item in _HolesDoProgram)
            {
                // Builds the code that is matched later against combo selections, e.g. Diameter
                // 10, Length 5, Angle 45 gives "10+15#45"; with Length 0 it is just "10".
                string diameterValue = $"{item.Diameter}" + (item.Length == 0 ? "" : $"+{item.Diameter + item.Length}") 
                    + (item.Length == 0 ? "" : $"#{item.Angle}") ;

                string quadrant;
                bool flgArea = item.Plane == PartPlane.Right || item.Plane == PartPlane.RightStffener;
                // The right/left choice is inverted when exactly one of "beam with RotX" and
                // _ViewLeft holds; e.g. a Right-plane hole in a Right quadrant on a non-beam
                // section ends up in "Left View".
                if ((_Options.SecType == SectionType.Beam && _Options.RotX) ^ _ViewLeft) flgArea = !flgArea;
                if (flgArea)
                {
                    quadrant = "Right View";
                    bradavanCodeRightView.Add(diameterValue);
                }                    
                else
                {
                    quadrant = "Left View";
                    bradavanCodeLeftView.Add(diameterValue);
                }

                ListViewItem newItem = new ListViewItem(quadrant);
                Form.lvDiameters.Items.Add(newItem);
                // SubItems[0] is the item's own quadrant text; the diameter becomes SubItems[1],
                // which CheckHoleToolList reads back.
                newItem.SubItems[0].ForeColor = Color.Black;
                newItem.SubItems.Add(diameterValue);
                newItem.SubItems[0].BackColor = Color.White;
            }
        }
        

        public void Setup()
        {
            // Rows 1 to 6 map to PunchingDevices[0..5]; column 0 is the level label, column 1 the
            // function text, column 2 the code combo.
            for (int row = 1; row <= 6; row++)
            {
                for (int column = 0; column <= 2; column++)
                {
                    if (column == 0)
                    {
                        Form.tlpSetup.GetControlFromPosition(column, row).Text =    PunchingDevices[row - 1].Level == "Web"? "Web Velsato"   : 
                                                                                    PunchingDevices[row - 1].Level == "Flange"? "Flange Velsato" : "";
                    }
                    if (column == 1)
                    {
                        Form.tlpSetup.GetControlFromPosition(column, row).Text = "Serie S1 " + PunchingDevices[row - 1].MFunction;
                    }
                    if (column == 2)
                    {
                        var cbbCode = (SpComboBox)Form.tlpSetup.GetControlFromPosition(column, row);
                        var device = PunchingDevices[row - 1];
                        // Web devices offer right-view codes and Flange devices left-view codes;
                        // any other level leaves the combo's data source unset.
                        if (device?.Level == "Web")
                        {
                            var bradavanCode = bradavanCodeRightView.ToList();
                            bradavanCode.Insert(0, "Selected");
                            // The device name goes in front of "Selected", so after Distinct
                            // (which keeps first occurrences) the list starts with the name when
                            // there is one, else with "Selected".
                            if (device?.Name != null) bradavanCode.Insert(0, device?.Name);

                            bradavanCode = bradavanCode.Distinct().ToList();
                            cbbCode.DataSource = bradavanCode;
                        }
                        else if (device?.Level == "Flange")
                        {
                            var bradavanCode = bradavanCodeLeftView.ToList();
                            bradavanCode.Insert(0, "Selected");
                            if (device?.Name != null) bradavanCode.Insert(0, device?.Name);

                            bradavanCode = bradavanCode.Distinct().ToList();                            
                            cbbCode.DataSource = bradavanCode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any change to any of the six combos rescans all of them, not only the sender.
        /// </summary>
        private void OnComboBoxTextChanged(object sender, EventArgs e)
        {    
            var comboBox = (SpComboBox)sender;
            ReadSelectedTools();
        }
      
        public void ReadSelectedTools()
        {
            var column = 2;
            bradavanCodeRight.Clear();
            bradavanCodeLeft.Clear();
            for (int c = 1; c <= 6; c++)
            {
                // Disabled combos are skipped, so their selection counts for no view.
                if (Form.tlpSetup.GetControlFromPosition(column, c).Enabled == false)
                    continue;
                var cbbCode = (SpComboBox)Form.tlpSetup.GetControlFromPosition(column, c);
                if (PunchingDevices[c - 1]?.Level == "Web")
                {
                    if (cbbCode.SelectedItem != null)
                    {
                        // The raw selected text is stored, so a "Selected" or device-name entry
                        // also goes into the list and counts towards the size check below.
                        bradavanCodeRight.Add(cbbCode.SelectedItem.ToString());
                    }
                }
                else if (PunchingDevices[c - 1]?.Level == "Flange")
                {
                    if (cbbCode.SelectedItem != null)
                    {
                        bradavanCodeLeft.Add(cbbCode.SelectedItem.ToString());
                    }
                }
            }
            CheckHoleToolList();
        }

        /// <summary>
        /// Duplicates are dropped first, so two devices set to the same code count once in the size
        /// check.
        /// </summary>
        private void CheckHoleToolList()
        {
            bradavanCodeRight = bradavanCodeRight.Distinct().ToList();
            bradavanCodeLeft = bradavanCodeLeft.Distinct().ToList();
            canContinue = true;

            foreach (ListViewItem item in Form.lvDiameters.Items)
            {
                var quadrant = item.SubItems[0].Text;
                var diameter = item.SubItems[1].Text;
                List<string> bradavanCode = quadrant == "Right View" ? bradavanCodeRight : bradavanCodeLeft;
                // Match is by exact string, so the hole's code must equal a combo entry character
                // for character.
                if (bradavanCode.Contains(diameter))
                {
                    item.SubItems[0].BackColor = Color.LimeGreen;
                    item.SubItems[1].BackColor = Color.LimeGreen;
                    
                    continue;
                }
                else
                {
                    // A missing code blocks OK (red) only while fewer than three distinct codes
                    // are chosen for that view; with three or more it is only flagged orange, e.g.
                    // right selections {"Selected","10"} and a hole "12" give red.
                    if (bradavanCode.Count < 3)
                    {
                        item.SubItems[0].BackColor = Color.Red;
                        item.SubItems[1].BackColor = Color.Red;
                        canContinue = false;
                    }
                    else
                    {
                        item.SubItems[0].BackColor = Color.Orange;
                        item.SubItems[1].BackColor = Color.Orange;                       
                    }                                                           
                }                
            }
        }

        private void HandleButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // When blocked, the handler returns without setting DialogResult, so the dialog
                // stays open and Result keeps its previous value.
                if (canContinue)
                {                    
                    // An empty combo gives "" in its slot rather than null.
                    Result = new ManualSetupResult(
                        Form.cbDiameter1.SelectedItem != null ? Form.cbDiameter1.SelectedItem.ToString() : "",
                        Form.cbDiameter2.SelectedItem != null ? Form.cbDiameter2.SelectedItem.ToString() : "",
                        Form.cbDiameter3.SelectedItem != null ? Form.cbDiameter3.SelectedItem.ToString() : "",
                        Form.cbDiameter4.SelectedItem != null ? Form.cbDiameter4.SelectedItem.ToString() : "",
                        Form.cbDiameter5.SelectedItem != null ? Form.cbDiameter5.SelectedItem.ToString() : "",
                        Form.cbDiameter6.SelectedItem != null ? Form.cbDiameter6.SelectedItem.ToString() : ""
                    );
                }

                else return;
                // Setting DialogResult closes a modally shown form with OK.
                Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure while building the result is shown to the user and the dialog stays
                // open.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void HandleButtonCancel_Click(object sender, EventArgs e)
        {

            Result = null;        
            Form.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
