/*
 * Drives a dialog in which the user assigns hole labels to six punching devices on two sides. The
 * constructor sorts the holes, lists their labels in a list view, fills a table of device codes
 * and label combo boxes, and wires change handlers. Each combo change re-reads the selections and
 * recolours the list view, which also sets the flag that gates OK. OK packs twelve selections into
 * the result and closes the dialog, while Cancel leaves the result null. Program must run before
 * Setup, because Setup copies the side label lists that Program builds, and ReadSelectedTools runs
 * last to colour the preset state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.UI;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.WA.DraneRa.Export {
  public sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup> {
    private ExportOptions co;
    private List<PartHole> cp;
    private List<PartHole> cq;
    private List<PartHole> cr;
    /// <summary>
    /// True when either the X-face or the Y-face hole list has more than 3 holes. It enables the
    /// second combo column and raises the per-side selection quota from 3 to 6.
    /// </summary>
    private bool cs;
    /// <summary>
    /// Set by Refresh to false while any listed hole is red, and OK does nothing until it is true
    /// again.
    /// </summary>
    private bool ct;
    /// <summary>
    /// The six devices from the options, in order: index r-1 matches table row r in Setup and
    /// ReadSelectedTools.
    /// </summary>
    private List<PunchingDevice> cu = new List<PunchingDevice>();
    /// <summary>
    /// cv and cx hold the SIDE 1 and SIDE 2 hole labels built by Program, and cw and cy hold the
    /// distinct labels currently chosen for each side.
    /// </summary>
    private List<string> cv = new List<string>();
    private List<string> cw = new List<string>();
    private List<string> cx = new List<string>();
    private List<string> cy = new List<string>();
    private ManualSetupResult cz;

    public ManualSetupResult Result {
      get { return cz; }
      private set { cz = value; }
    }

    public FormManualSetupManager() {
    }

    public FormManualSetupManager(List<PartHole> holes, ExportOptions options, string nestingName) {
      cu = new List<PunchingDevice>();
      cv = new List<string>();
      cw = new List<string>();
      cx = new List<string>();
      cy = new List<string>();
      Form.Text = @"Load setup for cutplate "+ nestingName;
      cp = holes;
      co = options;
      cu.Add(co.Device1);
      cu.Add(co.Device2);
      cu.Add(co.Device3);
      cu.Add(co.Device4);
      cu.Add(co.Device5);
      cu.Add(co.Device6);
      cq = cp.Where(h => h.Plane == PartPlane.XMax || h.Plane == PartPlane.XMin).ToList();
      cr = cp.Where(h => h.Plane == PartPlane.YMax || h.Plane == PartPlane.YMin).ToList();
      // The X-face and Y-face holes are counted separately: for example, 4 X-face holes and 1
      // Y-face hole give cs true, but 3 and 3 give false.
      cs = cq.Count > 3 || cr.Count>3;
      Form.cbDiameter62.Enabled = cs;
      Form.cbDiameter52.Enabled = cs;
      Form.cbDiameter42.Enabled = cs;
      Form.cbDiameter32.Enabled = cs;
      Form.cbDiameter22.Enabled = cs;
      Form.cbDiameter12.Enabled = cs;
      // Program fills cv and cx, which Setup then copies into the combo data sources.
      Program();
      Setup();
      // The handlers are attached only after Setup has assigned the data sources, so they do not
      // fire while the combos are being filled.
      Form.cbDiameter6.SelectedValueChanged += Form_SelectedValueChanged;
      Form.cbDiameter5.SelectedValueChanged += Form_SelectedValueChanged;
      Form.cbDiameter4.SelectedValueChanged += Form_SelectedValueChanged;
      Form.cbDiameter3.SelectedValueChanged += Form_SelectedValueChanged;
      Form.cbDiameter2.SelectedValueChanged += Form_SelectedValueChanged;
      Form.cbDiameter1.SelectedValueChanged += Form_SelectedValueChanged;
      if(cs) {
        Form.cbDiameter62.SelectedValueChanged += Form_SelectedValueChanged;
        Form.cbDiameter52.SelectedValueChanged += Form_SelectedValueChanged;
        Form.cbDiameter42.SelectedValueChanged += Form_SelectedValueChanged;
        Form.cbDiameter32.SelectedValueChanged += Form_SelectedValueChanged;
        Form.cbDiameter22.SelectedValueChanged += Form_SelectedValueChanged;
        Form.cbDiameter12.SelectedValueChanged += Form_SelectedValueChanged;
      }
      // Runs once here so the colours and ct reflect the preselected device names before the user
      // changes anything.
      ReadSelectedTools();
    }

    protected override void HandleEvents() {
      base.HandleEvents();
      Form.btnOK.Click += Form_ConfirmResult;
      Form.btnCancel.Click += Form_CancelResult;
    }

    /// <summary>
    /// Handlers are removed in the reverse of the order that HandleEvents added them.
    /// </summary>
    protected override void UnhandleEvents() {
      base.UnhandleEvents();
      Form.btnCancel.Click -= Form_CancelResult;
      Form.btnOK.Click -= Form_ConfirmResult;
    }

    public void Program() {
      Form.lvDiameters.Columns.Add(@"Safety diameter", 100);
      Form.lvDiameters.Columns.Add(@"Real diameter", 100);
      foreach (PartHole h in cp) {
        // The label is the diameter to one decimal, followed by diameter+length and the angle when
        // these are nonzero. For example, diameter 10, length 2 and angle 0 give "10.0|12.0".
        string diameter = $"{h.Diameter:F1}" +
                          (h.Length == 0 ? "" : $"|{h.Diameter+h.Length:F1}" )+
                          (h.Angle == 0 ? "" : $"|{h.Angle:F1}°");
        string plane;
        // Only XMax maps to SIDE 1; every other plane, including the Y faces, is listed as SIDE 2.
        if (h.Plane == PartPlane.XMax) {
          plane = @"SIDE 1";
          cv.Add(diameter);
        } else {
          plane = @"SIDE 2";
          cx.Add(diameter);
        }
        ListViewItem item = new ListViewItem(plane);
        item.SubItems.Add(diameter);
        Form.lvDiameters.Items.Add(item);
        item.SubItems[0].ForeColor = Color.Black;
        item.SubItems[1].ForeColor = Color.Black;
        item.SubItems[0].BackColor = Color.White;
      }

    }

    public void Setup() {
      // Rows 1 to 6 of the table map to devices 0 to 5, and row 0 is not touched. Column 0 shows
      // the Y code, column 1 the M function, and columns 2 and 3 get label combos.
      for (int r = 1; r < 7; r++) {
        for (int c = 0; c < 4; c++) {
          switch (c) {
            case 0:
              Form.tlpSetup.GetControlFromPosition(c, r).Text = cu[r - 1].YCode;
              break;
            case 1:
              Form.tlpSetup.GetControlFromPosition(c, r).Text = cu[r - 1].MFunction;
              break;
            case 2:
              SpComboBox ctrl = (SpComboBox)Form.tlpSetup.GetControlFromPosition(c, r);
              // The combo items are the device's current name if it has one, then "---", then that
              // side's labels. Distinct keeps first occurrences, so a name equal to a label
              // appears once, at the top. A device on neither side gets no data source.
              if (cu[r - 1]?.Level == @"SIDE 1") {
                var items = cv.ToList();
                items.Insert(0, @"---");
                if (cu[r - 1]?.Name != null) {
                  items.Insert(0, cu[r - 1].Name);
                }
                items = items.Distinct().ToList();
                ctrl.DataSource = items;
              }else if (cu[r - 1]?.Level == @"SIDE 2") {
                var items = cx.ToList();
                items.Insert(0, @"---");
                if (cu[r - 1]?.Name != null) {
                  items.Insert(0, cu[r - 1].Name);
                }
                items = items.Distinct().ToList();
                ctrl.DataSource = items;
              }
              break;
            case 3:
              // The second combo column is filled only when cs is set.
              if (cs) {
                SpComboBox ctrl2 = (SpComboBox)Form.tlpSetup.GetControlFromPosition(c, r);
                if (cu[r - 1]?.Level == @"SIDE 1") {
                  List<string> items2 = cv.ToList();
                  items2.Insert(0, @"---");
                  if (cu[r - 1]?.Name != null) {
                    items2.Insert(0, cu[r - 1].Name);
                  }
                  items2 = items2.Distinct().ToList();
                  ctrl2.DataSource = items2;
                } else if (cu[r - 1]?.Level == @"SIDE 2") {
                  List<string> items2 = cx.ToList();
                  items2.Insert(0, @"---");
                  if (cu[r - 1]?.Name != null) {
                    items2.Insert(0, cu[r - 1].Name);
                  }
                  items2 = items2.Distinct().ToList();
                  ctrl2.DataSource = items2;
                }
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// Any combo change recomputes the selections and colours from scratch.
    /// </summary>
    private void Form_SelectedValueChanged(object sender, EventArgs e) {
      SpComboBox cb = (SpComboBox)sender;
      ReadSelectedTools();
    }


    public void ReadSelectedTools() {
      // Both lists are cleared first, so each call rebuilds the selection from the current combo
      // state alone.
      cw.Clear();
      cy.Clear();
      for (int row = 1; row < 7; row++) {
        for (int col = 2; col < 4; col++) {
          // Disabled combos are skipped, so a switched-off column is not counted.
          if (Form.tlpSetup.GetControlFromPosition(col, row).Enabled) {
            SpComboBox cb = (SpComboBox)Form.tlpSetup.GetControlFromPosition(col, row);
            if (cu[row - 1]?.Level == @"SIDE 1") {
              if (cb.SelectedItem != null && cb.SelectedItem.ToString() != @"---") {
                // Preset device names are collected too; they only matter if they equal a hole
                // label.
                cw.Add(cb.SelectedItem.ToString());
              }
            } else if (cu[row - 1]?.Level == @"SIDE 2") {
              if (cb.SelectedItem != null && cb.SelectedItem.ToString() != @"---") {
                cy.Add(cb.SelectedItem.ToString());
              }
            }
          }
        }
      }
      Refresh();
    }

    private void Refresh() {
      // Duplicates are removed so the quota counts distinct labels: choosing 10.0, 10.0 and 8.0 on
      // one side counts as 2.
      cw = cw.Distinct().ToList();  
      cy = cy.Distinct().ToList();
      ct = true;
      foreach (ListViewItem item in Form.lvDiameters.Items) {
        string plane;
        string diameter;
        plane = item.SubItems[0].Text;
        diameter = item.SubItems[1].Text;
        // A row whose side text is not SIDE 1 is checked against the SIDE 2 list.
        var list = (plane == @"SIDE 1") ? cw : cy;
        if (list.Contains(diameter)) {
          item.SubItems[0].BackColor = Color.LimeGreen;
          item.SubItems[1].BackColor = Color.LimeGreen;
        }else if ((!cs && list.Count < 3) || (cs && list.Count<6)) {
          item.SubItems[0].BackColor = Color.Red;
          item.SubItems[1].BackColor = Color.Red;
          ct = false;
        }else {
          item.SubItems[0].BackColor = Color.Orange;
          item.SubItems[1].BackColor = Color.Orange;
        }
      }
    }

    private void Form_ConfirmResult(object sender, EventArgs e) {
      try {
        // When ct is false the click is ignored and the dialog stays open.
        if (ct) {
          // Without cs, the second six entries are the literal "None". A combo with no selection
          // makes ToString throw here, and the catch reports it in a message box.
          Result = new ManualSetupResult(Form.cbDiameter1.SelectedItem.ToString(), Form.cbDiameter2.SelectedItem.ToString(), Form.cbDiameter3.SelectedItem.ToString(), Form.cbDiameter4.SelectedItem.ToString(), Form.cbDiameter5.SelectedItem.ToString(), Form.cbDiameter6.SelectedItem.ToString(),
            cs?Form.cbDiameter12.SelectedItem.ToString():"None", cs ? Form.cbDiameter22.SelectedItem.ToString() : "None", cs ? Form.cbDiameter32.SelectedItem.ToString() : "None", cs ? Form.cbDiameter42.SelectedItem.ToString() : "None", cs ? Form.cbDiameter52.SelectedItem.ToString() : "None", cs ? Form.cbDiameter62.SelectedItem.ToString() : "None",
            cs
            );
          // Setting DialogResult on a modal form closes it with OK.
          Form.DialogResult = DialogResult.OK;
        }
      }
      catch (Exception exc) {
        ElnoRa.MessageBox.Show(exc);
      }
    }


    private void Form_CancelResult(object sender, EventArgs e) {
      // Cancel always leaves Result null.
      Result = null;
      Form.DialogResult = DialogResult.Cancel;
    }
  }
}
