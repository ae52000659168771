/*
 * Lets the user assign tools from three lists (A, B, C) to two banks of combo boxes, a first pass
 * and an optional second pass of six slots per list, and colours each list entry by whether it is
 * mounted. The constructor fills the list views, then fills and enables the combo boxes, reads
 * their selections into MountedTools and MountedTools_K, and runs the check. Every later selection
 * change repeats the read and the check. The check sets isCorrect, which the OK button requires
 * before it closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using SpComboBox = ValvoNia.UI.SpComboBox;
using Jalvavel.Forms;
using Jalvavel.Hmi;

namespace Jalvavel.Interfaces.Plm.Danobat
{
    public sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup>
    {
        /// <summary>
        /// Three tool name lists at positions 0, 1 and 2 for A, B and C; every method indexes these
        /// three positions directly.
        /// </summary>
        private List<List<string>> toolsABC = new List<List<string>>();
        private ExportOptions options;
        private bool isCorrect = true;

        /// <summary>
        /// True when any of the three lists has more tools than options.ToolsCnt; it enables the
        /// second-pass group and its combo boxes.
        /// </summary>
        private bool needsPass2;
        public List<List<string>> MountedTools1 => MountedTools;
        public List<List<string>> MountedTools2 => MountedTools_K;
        public bool NeedsPass2 => needsPass2;


        /// <summary>
        /// First-pass combo boxes, one row of six per list A, B, C; byTools_K holds the second pass
        /// in the same shape.
        /// </summary>
        private List<List<SpComboBox>> byTools = new List<List<SpComboBox>>();
        private List<List<SpComboBox>> byTools_K = new List<List<SpComboBox>>();



        /// <summary>
        /// Tool names read back from the combo boxes, three rows of six, with "" for disabled or
        /// unselected slots.
        /// </summary>
        private List<List<string>> MountedTools = new List<List<string>>();
        private List<List<string>> MountedTools_K = new List<List<string>>();



        public FormManualSetupManager()
        {
            
        }
        public FormManualSetupManager(ExportOptions options, List<List<string>> toolsABC)
        {
            this.options = options;
            // ToList copies only the outer list; the inner lists stay shared with the caller.
            this.toolsABC= toolsABC.ToList();
            // Example: with ToolsCnt 6 and list B holding 8 tools, needsPass2 is true.
            needsPass2 = toolsABC[0].Count > this.options.ToolsCnt ||
                                     toolsABC[1].Count > this.options.ToolsCnt ||
                                     toolsABC[2].Count > this.options.ToolsCnt;
            Form.gpSetupP2.Enabled = needsPass2;

            init_();
            InitDropBox();
            get_TextToPictureBox();
            initial_();
            
        }


        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOK.Click += Form_BtnOk_Click;
            Form.btnCancel.Click += Form_BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOK.Click -= Form_BtnOk_Click;
            Form.btnCancel.Click -= Form_BtnCancel_Click;
        }

        private void init_()
        {
            // Clearing first keeps entries from doubling if a list view already holds items.
            if (Form.LvA.Items is not null && Form.LvA.Items.Count > 0)
                Form.LvA.Items.Clear();

            if (Form.LvB.Items is not null && Form.LvB.Items.Count > 0)
                Form.LvB.Items.Clear();

            if (Form.LvC.Items is not null && Form.LvC.Items.Count > 0)
                Form.LvC.Items.Clear();

            if (toolsABC[0].Count > 0)
            {
                foreach (var x in toolsABC[0])
                    Form.LvA.Items.Add(x);
            }
            if (toolsABC[1].Count > 0)
            {
                foreach (var x in toolsABC[1])
                    Form.LvB.Items.Add(x);
            }
            if (toolsABC[2].Count > 0)
            {
                foreach (var x in toolsABC[2])
                    Form.LvC.Items.Add(x);
            }
        }




        public void InitDropBox()
        {
            byTools.Add(new List<SpComboBox> { Form.cbA11, Form.cbA12, Form.cbA13, Form.cbA14, Form.cbA15, Form.cbA16 });
            byTools.Add(new List<SpComboBox> { Form.cbB11, Form.cbB12, Form.cbB13, Form.cbB14, Form.cbB15, Form.cbB16 });
            byTools.Add(new List<SpComboBox> { Form.cbC11, Form.cbC12, Form.cbC13, Form.cbC14, Form.cbC15, Form.cbC16 });

            byTools_K.Add(new List<SpComboBox> { Form.cbA21, Form.cbA22, Form.cbA23, Form.cbA24, Form.cbA25, Form.cbA26 });
            byTools_K.Add(new List<SpComboBox> { Form.cbB21, Form.cbB22, Form.cbB23, Form.cbB24, Form.cbB25, Form.cbB26 });
            byTools_K.Add(new List<SpComboBox> { Form.cbC21, Form.cbC22, Form.cbC23, Form.cbC24, Form.cbC25, Form.cbC26 });

            var list = new List<List<List<SpComboBox>>> { byTools, byTools_K };

            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // A slot is enabled only if its index is below ToolsCnt, and a second-pass
                        // slot only if needsPass2 is true. Example: ToolsCnt 4 enables slots 0 to
                        // 3 and leaves slots 4 and 5 disabled.
                        list[i][j][k].Enabled = k < options.ToolsCnt && !(i == 1 && !needsPass2);

                        // For Mach.ThreeAxis, lists A and C are disabled in both passes, so only B
                        // can be assigned.
                        if (options.Machine == Mach.ThreeAxis && (j == 0 || j == 2))
                            list[i][j][k].Enabled = false;

                        if (list[i][j][k].Enabled)
                        {
                            var items = toolsABC[j].ToList();
                            var selectedIndex = 0;
                            // The leading "" item lets a slot be empty; selectedIndex 0 picks it.
                            items.Insert(0, "");


                            // If options.Setup has a row for this list, only a stored non-empty
                            // first-pass entry is preselected, inserted at index 1; other slots,
                            // including every second-pass slot, start empty. Without a row, tools
                            // are spread in order: first-pass slot k takes tool k, second-pass
                            // slot k takes tool k plus ToolsCnt. Example: ToolsCnt 6 and 8 tools
                            // give second-pass slot 0 index 7 (the seventh tool), slot 1 index 8,
                            // and slot 2 stays empty because 9 is not below 9.
                            if (options.Setup.Count > j)
                            {
                                if (options.Setup[j].Count > k && i == 0 && !string.IsNullOrEmpty(options.Setup[j][k]))
                                {
                                    items.Insert(1, options.Setup[j][k]);
                                    selectedIndex = 1;
                                }
                            }
                            else if (i == 0 && k + 1 < items.Count)
                                selectedIndex = k + 1;
                            else if (i == 1 && k + options.ToolsCnt + 1 < items.Count)
                                selectedIndex = k + options.ToolsCnt + 1;

                            list[i][j][k].DataSource = items;
                            list[i][j][k].SelectedIndex = selectedIndex;
                            // The handler is attached after DataSource and SelectedIndex are set,
                            // so these first assignments run no check; the constructor runs it
                            // once afterwards.
                            list[i][j][k].SelectedValueChanged += cb_SelectedValueChanged;
                        }
                    }
                }
            }
        }

        private void cb_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any selection change rereads all boxes and recolours all three lists.
            var value = ((ComboBox)sender).SelectedItem.ToString();

            get_TextToPictureBox();
            initial_();
        }


        private void get_TextToPictureBox()
        {
            MountedTools.Clear();
            MountedTools_K.Clear();

            for (int z = 0; z < 3; z++)
            {
                List<string> levelList = new List<string>();
                List<string> levelList_K = new List<string>();

                for (int k = 0; k < 6; k++)
                {
                    // A disabled box counts as "" even if it holds a selection.
                    levelList.Add(byTools[z][k].Enabled && byTools[z][k].SelectedItem != null
                        ? byTools[z][k].SelectedItem.ToString()
                        : "");



                    levelList_K.Add(byTools_K[z][k].Enabled && byTools_K[z][k].SelectedItem != null
                        ? byTools_K[z][k].SelectedItem.ToString()
                        : "");
                }

                MountedTools.Add(levelList);
                MountedTools_K.Add(levelList_K);
            }
        }



        //prüft ob alle werkzeuge im Revolver sind
        private void initial_()
        {
            // Reset here; each CheckTools call can only clear it, so one red entry in any list
            // blocks OK.
            isCorrect = true;

            CheckTools(MountedTools[2], MountedTools_K[2], toolsABC[2], Form.LvC);

            CheckTools(MountedTools[1], MountedTools_K[1], toolsABC[1], Form.LvB);

            CheckTools(MountedTools[0], MountedTools_K[0], toolsABC[0], Form.LvA);
        }

        private void CheckTools(List<string> list1, List<string> list2, List<string> tools, ListView control)
        {
            // Both passes of one list are checked together.
            List<string> mounted = list1.ToList();
            mounted.AddRange(list2);
            // Empty slots are not tools, so only filled slots are counted and checked.
            List<string> filled = mounted.Where(t => !string.IsNullOrEmpty(t)).ToList();
            // Empty slots are not counted, but the same tool chosen in two slots counts twice
            // towards ToolsCnt.
            var correctMount = filled.Count == options.ToolsCnt // genug Werkzeuge 
                               && filled.All(tools.Contains); //nur korrekte

            foreach (ListViewItem item in control.Items)
            {
                // Mounted entries are green. Unmounted entries are orange if the mount is
                // otherwise complete, otherwise red. Example: ToolsCnt 6 and 8 tools with 6
                // distinct ones mounted leaves the other 2 orange; with only 5 mounted they turn
                // red.
                if (mounted.Contains(item.Text))
                {
                    item.BackColor = System.Drawing.Color.LimeGreen;//alles ok
                }
                else if (correctMount)
                {
                    item.BackColor = System.Drawing.Color.Orange;
                }
                else
                {
                    isCorrect = false;
                    item.BackColor = System.Drawing.Color.Red;
                }
            }
        }

        private void Form_BtnOk_Click(object? sender, EventArgs e)
        {
            try
            {
                // When isCorrect is false the dialog simply stays open, with no message.
                if (isCorrect)
                {
                    Form.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exc)
            {
                ElnoRa.MessageBox.Show(exc);
            }
        }

        private void Form_BtnCancel_Click(object? sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }
    }
}
