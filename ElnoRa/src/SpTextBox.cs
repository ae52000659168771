/*
 * Adds a diagnostic popup to the text box. A click runs the base handler and then
 * DisplayDebugInfo, which acts only when no debugger is attached and left Ctrl and left Shift are
 * both held. It builds the control's dotted path through its parents and looks for data bindings
 * on the control or up to two ancestors. It then uses reflection to gather details about any
 * super-grid row and about the current item of each bound BindingSource, and shows the result in a
 * message box. Empty catches wrap every step, so a failed lookup never reaches the click handler.
 */
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using ValvoNia.Base.Enums;
using System.Reflection;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Messages;

namespace ElnoRa
{
    public class SPTextBox : SpTextBox
    {

        public SPTextBox() : base()
        { 

        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            DisplayDebugInfo(this);
        }


        internal static void DisplayDebugInfo(Control ctl)
        {
            // Keyboard reads the live key state, not the modifiers of the click, and with a
            // debugger attached nothing is shown.
            if (!Debugger.IsAttached && Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                try
                {
                    string txtBoxNAme = ctl.Name;

                    string str = string.Empty;

                    try
                    {
                        txtBoxNAme = ctl.Name;
                        var parent = ctl.Parent;
                        while (parent != null)
                        {
                            // Each ancestor's name is prepended: a box txtName in panel pnl on
                            // form FrmMain gives FrmMain.pnl.txtName.
                            txtBoxNAme = parent.Name + "." + txtBoxNAme;
                            parent = parent.Parent;
                        }
                    }
                    catch
                    {
                    }

                    // Removes every occurrence of that literal prefix from the path.
                    txtBoxNAme = txtBoxNAme.Replace("Steel.Forms.","");


                    var myBindings = ctl.DataBindings;

                    // Only when the control has no bindings of its own: the parent is tried first,
                    // then the grandparent, and the first with any binding is used.
                    if (myBindings != null && myBindings.Count == 0 && ctl.Parent != null)
                    {
                        if (ctl.Parent.DataBindings != null && ctl.Parent.DataBindings.Count > 0)
                        {
                            myBindings = ctl.Parent.DataBindings;
                        }
                        else if (ctl.Parent.Parent != null && ctl.Parent.Parent.DataBindings != null && ctl.Parent.Parent.DataBindings.Count > 0)
                        {
                            myBindings = ctl.Parent.Parent.DataBindings;
                        }
                    }

                    object obj = null;
                    // The match is a case-insensitive substring test on the full type name, tried
                    // on the control first and then on its parent.
                    if (ctl.GetType().ToString().ToUpper().Contains("SUPERGRIDROW"))
                    {
                        obj = ctl;
                    }
                    else if (ctl.Parent!=null && ctl.Parent.GetType().ToString().ToUpper().Contains("SUPERGRIDROW"))
                    {
                        obj = ctl.Parent;
                    }

                    if (obj != null)
                    {
                        str += "SuperGridRow:" + System.Environment.NewLine;
                        // Properties whose names contain any of these words, ignoring case, are
                        // skipped, so RowIndex and ColIndex are both left out, and a property that
                        // throws on read is skipped by the catch.
                        List<string> exec = new List<string>() { "CellScreen","Table","ColIndex","RowIndex","ColumnHeader" };
                        var props = obj.GetType().GetProperties();
                        for (int i = 0; i < props.Length; i++)
                        {
                            var prop = props[i];
                            try
                            {
                                if (!exec.Any(x => prop.Name.ToUpper().Contains(x.ToUpper())))
                                {
                                    str += string.Format("{0}:{1}" + System.Environment.NewLine, prop.Name, prop.GetValue(obj, null));
                                }
                            }
                            catch
                            { }
                        }
                    }

                    if (myBindings != null && myBindings.Count > 0)
                    {
                        for (int i = 0; i < myBindings.Count; i++)
                        {
                            // Only bindings to a BindingSource that holds at least one item are
                            // reported, and other data sources are ignored.
                            if (myBindings[i].DataSource != null && myBindings[i].DataSource.GetType() == typeof(BindingSource) && (myBindings[i].DataSource as BindingSource).Count > 0)
                            {
                                str += System.Environment.NewLine + "BindingSource:" + myBindings[i].BindingMemberInfo.BindingMember + " ";
                                // If the current item has a Table property, only its value is
                                // shown; otherwise every property whose name contains lowercase
                                // table or Current is listed, matched case-sensitively.
                                if (myBindings[i].BindingManagerBase.Current.GetType().GetProperty("Table") != null)
                                {
                                    str += string.Format("CurrentTableName:{0}", myBindings[i].BindingManagerBase.Current.GetType().GetProperty("Table").GetValue(myBindings[i].BindingManagerBase.Current, null));
                                }
                                else
                                {
                                    PropertyInfo[] props = myBindings[i].BindingManagerBase.Current.GetType().GetProperties();
                                    for (int p = 0; p < props.Length; p++)
                                    {
                                        PropertyInfo prop = props[p];
                                        try
                                        {
                                            if (prop.Name.Contains("table") || prop.Name.Contains("Current"))
                                            {
                                                str += string.Format("{0}:{1}" + System.Environment.NewLine, prop.Name, prop.GetValue(myBindings[i].BindingManagerBase.Current, null));
                                            }
                                        }
                                        catch
                                        { }
                                    }
                                }

                                var cur = myBindings[i].BindingManagerBase.Current;
                                object item = null;
                                object row = null;
                                object cellcur = null;

                                try
                                {
                                    // Follows Current, then Item, Row, SuperGrid and CurrentCell
                                    // by reflection, where a missing link stops the chain and an
                                    // exception ends it through the catch.
                                    var myType = cur == null ? null : cur.GetType();
                                    var prop = myType == null ? null : myType.GetProperty("Item");
                                    item = prop == null ? null : prop.GetValue(cur, null);

                                    if (item != null)
                                    {
                                        var prop1 = item.GetType().GetProperty("Row");
                                        row = prop1 == null ? null : prop1.GetValue(item, null);

                                        if (row != null)
                                        {

                                            var prop2 = row.GetType().GetProperty("SuperGrid");

                                            var prop3 = prop2 == null ? null : prop2.GetValue(row, null);

                                            var prop4 = prop3.GetType();

                                            var prop5 = prop4.GetProperty("CurrentCell");

                                            cellcur = prop5 == null ? null : prop5.GetValue(prop3, null);


                                            string strval = cellcur as string;

                                            if (strval != null)
                                            {
                                                // A string cell value replaces everything gathered
                                                // so far, including details from earlier bindings,
                                                // with the control path and the cell text.
                                                str = "CurrentCell=" + txtBoxNAme + System.Environment.NewLine + System.Environment.NewLine + strval;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    // The final text is the control path, a blank line, then the gathered details.
                    string msg = "Contrôle = " + txtBoxNAme + System.Environment.NewLine +  System.Environment.NewLine + str +  System.Environment.NewLine;
                    // SP_Message_Image.Message (another version's name): chosen as Info.
                    MessageBox.Show(msg, "Information sur le contenu", SP_Message_Image.Info, msg);
                }
                catch
                { }
            }
        }

    }
}
