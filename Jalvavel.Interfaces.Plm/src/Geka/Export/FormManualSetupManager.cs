/*
 * Builds and runs a dialog where the user assigns one tool per punching-device slot, then returns
 * the choices as a ManualSetupResult. The constructor fills eight choice lists, one per slot. Each
 * list holds the device name, then the descriptions of the tools on the side that matches the
 * device's Level. It also labels the setup grid's rows, lists every tool in lvDiameters and binds
 * the eight combo boxes. Each combo change re-runs RefreshColorListView, which colours each tool
 * green or red and sets inputD8. OK builds Result only while inputD8 is true. The Tool class
 * carries the tool data and builds its text.
 */
using DevComponents.DotNetBar;
using ValvoNia.Cad.Cam3D;
using Core = ValvoNia;
using ValvoNia.UI;
using Jalvavel.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    public sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup>
    {
        /// <summary>
        /// True only when every tool row in lvDiameters has been matched to a combo selection.
        /// RefreshColorListView recomputes it and OK reads it.
        /// </summary>
        bool inputD8 = true;
        ExportOptions m_options;

        public ManualSetupResult manualSetup;
        public List<PunchingDevice> punchingDevices;
        public Mach geka;

        /// <summary>
        /// Eight choice lists in slot order: index 0 feeds cbDiameter1 and index 7 feeds
        /// cbDiameter8. Element 0 of each is the device name, or an empty string.
        /// </summary>
        List<List<string>> MatrixDiameter = new List<List<string>>
         {
            new List<string> (),
            new List<string> (),
            new List<string> (),
            new List<string> (),
            new List<string> (),
            new List<string> (),
            new List<string> (),
            new List<string> (),
         };

        List<Tool> Utensili;
        public ManualSetupResult Result { get; private set; }

        public FormManualSetupManager() { }
        /// <summary>
        /// Expects punchingDevices to have at least eight entries, because slots 0 to 7 are indexed
        /// directly and the list indexer throws on fewer. Null entries are allowed and give an
        /// empty slot.
        /// </summary>
        public FormManualSetupManager(ExportOptions options, string nestingName, List<PunchingDevice> punchingDevices, Mach geka, List<Tool> tools)
        {
            Form.Text = nestingName;
            Form.lvDiameters.Columns.Add("Lavorazioni", 100);
            Form.lvDiameters.Columns.Add("Utensili", 100);

            this.manualSetup = options.ManualSetup;
            this.punchingDevices = punchingDevices;
            this.geka = geka;
            Utensili = tools;
            m_options = options;

            Form.rbpCuttingTechno.Enabled = false;
            // The cutting choice is offered only for Mach.GT. Saw is preselected when the option
            // is Saw, or when it is Auto and CuttingTechnoVal is below the bar width. Otherwise
            // Shear is preselected.
            if (geka == Mach.GT)
            {
                Form.rbpCuttingTechno.Enabled = true;
                if (m_options.CuttingTechno == Cutting.Saw || (m_options.CuttingTechno == Cutting.Auto && m_options.CuttingTechnoVal < m_options.CuttingParameter.BarWidth))
                    Form.rbSaw.Checked = true;
                else
                    Form.rbShear.Checked = true;
            }

            string deviceName = "";
            string SideAlefFB = "Alef";
            string SideBet_FB = "Bet";
            // For a flat bar whose RotType contains Short, the two side names swap, so "Bet"
            // devices take Left/Front tools and "Alef" devices take Right/Back tools. All other
            // sections keep "Alef" for Left/Front.
            if (m_options.SecType == ValvoNia.Cad.Cam3D.SectionType.FlatBar)
            {
                if (m_options.RotType.Contains(RotationType.Short))
                    SideAlefFB = "Bet";
                else
                    SideAlefFB = "Alef";
                if (SideAlefFB == "Bet")
                {
                    SideAlefFB = "Bet";
                    SideBet_FB = "Alef";
                }
            }
            for (int t = 0; t < 8; t++)
            {
                deviceName = "";
                // Both null checks fall back to the empty string, so each list always gets its
                // element 0 and the later [0] lookups cannot fail.
                if (punchingDevices[t] != null)
                    if (punchingDevices[t].Name != null)
                        deviceName = punchingDevices[t].Name;

                MatrixDiameter[t].Add(deviceName);
                // Only tools with a positive diameter are offered. A device whose Level matches
                // neither side name gets a list with only its name.
                if (punchingDevices[t] != null && punchingDevices[t].Level == SideAlefFB)
                {
                    foreach (var tool in tools)
                    {
                        if (tool.Diameter > 0)
                            if (tool.Plane == Core.Cad.Cam3D.PartPlane.Left || tool.Plane == Core.Cad.Cam3D.PartPlane.Front)
                                MatrixDiameter[t].Add(tool.Description);
                    }
                }
                else
                    if (punchingDevices[t] != null && punchingDevices[t].Level == SideBet_FB)
                {
                    foreach (var tool in tools)
                    {
                        if (tool.Diameter > 0)
                            if (tool.Plane == Core.Cad.Cam3D.PartPlane.Right || tool.Plane == Core.Cad.Cam3D.PartPlane.Back)
                                MatrixDiameter[t].Add(tool.Description);
                    }
                }
            }

            // Rows 1 to 8 of tlpSetup map to slots 0 to 7. Column 2 has no case because it holds
            // the slot's combo box, which is bound below.
            for (int row = 1; row < 9; row++)
                for (int col = 0; col < 3; col++)
                    switch (col)
                    {
                        case 0:
                            // The "Testa"/"Piede" label here is chosen by the device Level.
                            // RefreshColorListView compares it with the label each tool gets from
                            // its plane below, so a tool only matches rows on its own side.
                            if (punchingDevices[row - 1] != null && punchingDevices[row - 1].Level == SideBet_FB) //SideBet
                                Form.tlpSetup.GetControlFromPosition(col, row).Text = "Testa"; //Testa
                            else
                                Form.tlpSetup.GetControlFromPosition(col, row).Text = "Piede"; //Piede
                            break;
                        case 1:
                            Form.tlpSetup.GetControlFromPosition(col, row).Text = punchingDevices[row - 1] != null ? punchingDevices[row - 1].GCode : "";
                            break;
                    }

            foreach (var tool in tools)
            {
                if (tool.Diameter > 0)
                {
                    // A plane outside Left/Front/Right/Back keeps "Piede".
                    string sPlane = "Piede";
                    if (tool.Plane == Core.Cad.Cam3D.PartPlane.Left || tool.Plane == Core.Cad.Cam3D.PartPlane.Front)
                        sPlane = "Piede";
                    else if (tool.Plane == Core.Cad.Cam3D.PartPlane.Right || tool.Plane == Core.Cad.Cam3D.PartPlane.Back)
                        sPlane = "Testa";

                    var li = new ListViewItem(sPlane);

                    li.SubItems.Add(tool.Description);
                    Form.lvDiameters.Items.Add(li);
                    li.SubItems[0].ForeColor = Color.Black;
                    li.SubItems[0].BackColor = Color.White;
                }
            }

            Form.cbDiameter8.DataSource = MatrixDiameter[7];
            Form.cbDiameter7.DataSource = MatrixDiameter[6];
            Form.cbDiameter6.DataSource = MatrixDiameter[5];
            Form.cbDiameter5.DataSource = MatrixDiameter[4];
            Form.cbDiameter4.DataSource = MatrixDiameter[3];
            Form.cbDiameter3.DataSource = MatrixDiameter[2];
            Form.cbDiameter2.DataSource = MatrixDiameter[1];
            Form.cbDiameter1.DataSource = MatrixDiameter[0];

            // Selecting element 0 starts every slot on the device name rather than a tool.
            Form.cbDiameter8.SelectedItem = MatrixDiameter[7][0];
            Form.cbDiameter7.SelectedItem = MatrixDiameter[6][0];
            Form.cbDiameter6.SelectedItem = MatrixDiameter[5][0];
            Form.cbDiameter5.SelectedItem = MatrixDiameter[4][0];
            Form.cbDiameter4.SelectedItem = MatrixDiameter[3][0];
            Form.cbDiameter3.SelectedItem = MatrixDiameter[2][0];
            Form.cbDiameter2.SelectedItem = MatrixDiameter[1][0];
            Form.cbDiameter1.SelectedItem = MatrixDiameter[0][0];

            // The handlers are attached only after the initial selections, so binding does not
            // trigger refreshes. The single explicit call below then sets the first colouring.
            Form.cbDiameter8.SelectedValueChanged += SelectedValueChanged;
            Form.cbDiameter7.SelectedValueChanged += SelectedValueChanged;
            Form.cbDiameter6.SelectedValueChanged += SelectedValueChanged;
            Form.cbDiameter5.SelectedValueChanged += SelectedValueChanged;
            Form.cbDiameter4.SelectedValueChanged += SelectedValueChanged;
            Form.cbDiameter3.SelectedValueChanged += SelectedValueChanged;
            Form.cbDiameter2.SelectedValueChanged += SelectedValueChanged;
            Form.cbDiameter1.SelectedValueChanged += SelectedValueChanged;

            RefreshColorListView();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOK.Click += HandleOkButtonClick;
            Form.btnCancel.Click += HandleCancelButtonClick;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOK.Click -= HandleOkButtonClick;
            Form.btnCancel.Click -= HandleCancelButtonClick;
        }

        /// <summary>
        /// For each tool row, scans the grid for rows whose level label equals the tool's label and
        /// checks whether that row's combo text equals the tool's description. One match makes the
        /// row green. No match makes it red and clears inputD8. For example, a Left tool "10" is
        /// labelled "Piede". It is green only if some "Piede" row's combo shows "10". An empty list
        /// view leaves inputD8 true.
        /// </summary>
        private void RefreshColorListView()
        {
            string d1, d2;
            inputD8 = true;
            foreach (ListViewItem li in Form.lvDiameters.Items)
            {
                d1 = li.SubItems[0].Text;
                d2 = li.SubItems[1].Text;
                bool validValue = false;
                // Row 9 is past the eight slot rows. GetControlFromPosition returns null there, so
                // the as-cast gives null and the row is skipped.
                for (int row = 1; row <= 9; row++)
                {
                    var LevelLb = Form.tlpSetup.GetControlFromPosition(0, row) as LabelX;
                    if (LevelLb != null)
                        if (LevelLb.Text == d1)
                        {
                            // The control in column 2 is cast directly, so this assumes it is an
                            // SpComboBox.
                            var combobox = (SpComboBox)Form.tlpSetup.GetControlFromPosition(2, row);
                            if (combobox != null)
                                if (combobox.Text == d2)
                                {
                                    validValue = true;
                                    break;
                                }
                                else
                                {
                                    // A mismatch paints red for now. A later matching row still
                                    // breaks out with validValue true, and the final branch then
                                    // paints the row green.
                                    validValue = false;
                                    li.SubItems[0].BackColor = Color.Red;
                                    li.SubItems[1].BackColor = Color.Red;
                                }
                        }
                }
                if (!validValue)
                {
                    inputD8 = false;
                    li.SubItems[0].BackColor = Color.Red;
                    li.SubItems[1].BackColor = Color.Red;
                }
                else
                {
                    li.SubItems[0].BackColor = Color.LimeGreen;
                    li.SubItems[1].BackColor = Color.LimeGreen;
                }
            }
        }
        /// <summary>
        /// Any slot change re-runs the whole validation, because one combo can affect several tool
        /// rows.
        /// </summary>
        private void SelectedValueChanged(object sender, EventArgs e)
        {
            var s = ((ComboBox)((SpComboBox)sender)).SelectedItem.ToString();
            RefreshColorListView();
        }
        void HandleOkButtonClick(object sender, EventArgs evt)
        {
            Cutting c;

            // A checked Shear button gives Cutting.Shear. Anything else, including Saw, gives
            // Cutting.Auto.
            c = ((!(bool)Form.rbShear.Checked ? true : false)) ? Cutting.Auto : Cutting.Shear;

            try
            {
                // While any tool is unmatched, OK does nothing. The dialog stays open and Result
                // keeps its previous value.
                if (inputD8)
                {
                    // Arguments follow slot order 1 to 8, then the cutting choice. A null
                    // SelectedItem makes ToString throw, and the catch below reports that.
                    Result = new ManualSetupResult(
                       Form.cbDiameter1.SelectedItem.ToString(),
                       Form.cbDiameter2.SelectedItem.ToString(),
                       Form.cbDiameter3.SelectedItem.ToString(),
                       Form.cbDiameter4.SelectedItem.ToString(),
                       Form.cbDiameter5.SelectedItem.ToString(),
                       Form.cbDiameter6.SelectedItem.ToString(),
                       Form.cbDiameter7.SelectedItem.ToString(),
                       Form.cbDiameter8.SelectedItem.ToString(),
                       c);
                    Form.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception  ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Clearing Result lets the caller tell a cancel from an accepted setup.
        /// </summary>
        void HandleCancelButtonClick(object sender, EventArgs evt)
        {
            Result = null;
            Form.DialogResult = DialogResult.Cancel;
        }
    }

    #region Utils

    /// <summary>
    /// Holds the geometry of one hole tool and the text that identifies it in the combo boxes and
    /// the tool list. Description must match a combo entry exactly for RefreshColorListView to
    /// count the tool as assigned.
    /// </summary>
    [Serializable]
    public class Tool
    {
        private double diameter,
            length,
            angle;
        private PartHoleGeometry geometry;
        private PartPlane plane;
        private string description;

        /// <summary>
        /// Leaves every field at its default, including a null description.
        /// </summary>
        public Tool() { }
        public Tool(double diameter, double length, double angle, PartHoleGeometry geometry, PartPlane plane)
        {
            this.diameter = diameter;
            this.length = length;
            this.angle = angle;
            this.geometry = geometry;
            this.plane = plane;
            description = MakeToolDescription(diameter, length, angle, geometry);
        }
        /// <summary>
        /// Uses the given description as is, instead of building it with MakeToolDescription.
        /// </summary>
        public Tool(double diameter, double length, double angle, PartHoleGeometry geometry, PartPlane plane, string description)
        {
            this.diameter = diameter;
            this.length = length;
            this.angle = angle;
            this.geometry = geometry;
            this.plane = plane;
            this.description = description;
        }

        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        public PartHoleGeometry Geometry
        {
            get { return geometry; }
            set { geometry = value; }
        }
        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Round tools give only the diameter. Rectangular tools whose angle is within 0.01 of 0,
        /// 90, 180 or 270 give diameter "x" length "°". For example, 10, 20 and 90 give "10x20°".
        /// Rectangular tools at any other angle give only the diameter, and any other geometry
        /// gives an empty string. The numbers are formatted with the current culture.
        /// </summary>
        public string MakeToolDescription(double diameter, double length, double angle, PartHoleGeometry geometry)
        {
            string description = "";
            if (geometry == PartHoleGeometry.Round)
                description = diameter.ToString();
            else
        if (geometry == PartHoleGeometry.Rectangular)
                if (Math.Abs(angle) < 0.01 || Math.Abs(angle - 180) < 0.01)
                    description = diameter.ToString() + "x" + length.ToString() + "°";
                else if (Math.Abs(angle - 90) < 0.01)
                    description = diameter.ToString() + "x" + length.ToString() + "°";
                else if (Math.Abs(angle - 270) < 0.01)
                    description = diameter.ToString() + "x" + length.ToString() + "°";
                else
                    description = diameter.ToString();
            return description;
        }
    }

    #endregion
}
