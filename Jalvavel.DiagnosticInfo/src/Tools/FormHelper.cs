/*
 * Renders nested string maps (outer key to field name to text) into a DotNetBar list view or text
 * box. The list view overload that takes plain strings wraps each value in a ListViewLine with
 * black text and no license, then hands off to the ListViewLine overload, which makes one group
 * per outer key and one row per non-empty line of each value. An optional fields list picks and
 * orders the fields shown, and absent fields show "[No Data]". The text box overload appends the
 * same structure as "key: value" lines.
 */
using DevComponents.DotNetBar.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.DiagnosticInfo.Tools
{
    public static class FormHelper
    {
        public static void LoadObjectProperties(ListViewEx bradavan, Dictionary<string, Dictionary<string, string>> objects, List<string> fields = null, bool clearBradavan = true)
        {
            // Copies the map into ListViewLine form; the input dictionaries are read but not
            // changed.
            Dictionary<string, Dictionary<string, ListViewLine>> objs = new Dictionary<string, Dictionary<string, ListViewLine>>();
            foreach (string key in objects.Keys)
            {
                Dictionary<string, ListViewLine> values = new Dictionary<string, ListViewLine>();
                foreach (var i in objects[key])
                {
                    values.Add(i.Key, new ListViewLine(i.Value));
                }
                objs.Add(key, values);
            }
            LoadObjectProperties(bradavan, objs, fields, clearBradavan);
        }
        public static void LoadObjectProperties(ListViewEx bradavan, Dictionary<string, Dictionary<string, ListViewLine>> objects, List<string> fields = null, bool clearBradavan = true)
        {
            // With clearBradavan false, new rows are added after the existing items. Only items are
            // cleared; groups from earlier calls stay.
            if (clearBradavan == true)
            { bradavan.Items.Clear(); }

            if (objects is null == false && objects.Count > 0)
            {
                foreach (string obj in objects.Keys)
                {
                    // Each outer key becomes a group whose name and header both equal the key, and
                    // every row made below is placed in it.
                    ListViewGroup grp = bradavan.Groups.Add(obj, obj);

                    if (objects[obj] is null == false && objects[obj].Count > 0)
                    {
                        if (fields is null == true || fields.Count == 0)
                        {
                            foreach (string key in objects[obj].Keys)
                            {
                                // Splitting with RemoveEmptyEntries drops blank lines: on Windows,
                                // "a\r\n\r\nb" gives two rows, while an empty value gives none, so
                                // that field shows no row at all.
                                string[] values = objects[obj][key].TextValue.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                                int j = 0;
                                while (j < values.Length)
                                {
                                    ListViewItem li = new ListViewItem(grp);
                                    // Stripes are chosen from the control's total item count,
                                    // including items kept from earlier calls, so the pattern runs
                                    // on across groups; with three items already present, the next
                                    // row is White and the one after is WhiteSmoke.
                                    if (bradavan.Items.Count % 2 == 0)
                                    { li.BackColor = System.Drawing.Color.WhiteSmoke; }
                                    else
                                    { li.BackColor = System.Drawing.Color.White; }

                                    // Only the first line of a value shows the field name, so a
                                    // multi-line value reads as one block under its key.
                                    if (j == 0)
                                    { li.Text = key; }
                                    else
                                    { li.Text = string.Empty; }

                                    li.ForeColor = objects[obj][key].Color;
                                    li.SubItems.Add(values[j]);
                                    // The value cell gets the row's colours so it matches the name
                                    // cell.
                                    li.SubItems[li.SubItems.Count - 1].BackColor = li.BackColor;
                                    li.SubItems[li.SubItems.Count - 1].ForeColor = li.ForeColor;

                                    // The third cell holds the license text and is left empty when
                                    // there is none, so every row in this branch has three cells.
                                    string objLicense = string.Empty;

                                    if (string.IsNullOrEmpty(objects[obj][key].License) == false)
                                    {
                                        objLicense = objects[obj][key].License.ToString();
                                    }

                                    li.SubItems.Add(objLicense);
                                    li.SubItems[li.SubItems.Count - 1].BackColor = li.BackColor;
                                    li.SubItems[li.SubItems.Count - 1].ForeColor = li.ForeColor;

                                    bradavan.Items.Add(li);
                                    j++;
                                }
                            }
                        }
                        else
                        {
                            // With fields given, rows follow the order of the fields list rather
                            // than the map's order, and fields missing from the map still get a
                            // "[No Data]" row.
                            foreach (string field in fields)
                            {
                                string val = string.Empty;
                                if (objects[obj].ContainsKey(field))
                                {
                                    val = objects[obj][field].TextValue;
                                }
                                else
                                {
                                    val = "[No Data]";
                                }
                                string[] values = val.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                                for (int i = 0; i < values.Length; i++)
                                {
                                    // Rows here carry only two cells, take no license, and keep
                                    // the default text colour because ListViewLine.Color is not
                                    // applied.
                                    ListViewItem li = new ListViewItem(grp);
                                    if (bradavan.Items.Count % 2 == 0)
                                    { li.BackColor = System.Drawing.Color.WhiteSmoke; }
                                    else
                                    { li.BackColor = System.Drawing.Color.White; }

                                    if (i == 0)
                                    { li.Text = field; }
                                    else
                                    { li.Text = string.Empty; }

                                    li.SubItems.Add(values[i]);
                                    li.SubItems[li.SubItems.Count - 1].BackColor = li.BackColor;
                                    bradavan.Items.Add(li);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A group with a null or empty field map gets a single "N/A" row with a
                        // white background, outside the striping.
                        ListViewItem li = new ListViewItem(grp);
                        li.BackColor = System.Drawing.Color.White;
                        li.Text = "N/A";
                        li.SubItems.Add("No Information");
                        bradavan.Items.Add(li);
                    }
                }
            }
            else
            {
                // When there are no objects at all, one "N/A" row is added under a new group that
                // is not added to the control's Groups collection.
                ListViewItem li = new ListViewItem(new ListViewGroup("N/A", "N/A"));
                li.BackColor = System.Drawing.Color.White;
                li.Text = "N/A";
                li.SubItems.Add("No Information");
                bradavan.Items.Add(li);
            }
        }

        /// <summary>
        /// Unlike the list view overloads, this never clears the box; it appends to the existing
        /// Text. For an object "CPU" whose field "Name" holds "X" and "Y" on separate lines, it
        /// adds "&lt;&lt;: CPU", "Name: X" and "Name: Y", repeating the key on every line.
        /// </summary>
        public static void LoadObjectProperties(TextBoxX tbx, Dictionary<string, Dictionary<string, string>> objects, List<string> fields = null)
        {
            // The else below pairs with this if, since the foreach is its only, unbraced, body.
            if (objects is null == false && objects.Count > 0) //Only Load data if data is existing
                foreach (string obj in objects.Keys) //For all objects
                {
                    tbx.Text += "<<: " + obj + System.Environment.NewLine; //Add the object

                    if (objects[obj] is null == false && objects[obj].Count > 0) //Check if there is info for the object
                    {
                        if (fields is null == true || fields.Count == 0) //If no fields are set
                        {
                            foreach (string key in objects[obj].Keys) //Get all field keys
                            {
                                string[] values = objects[obj][key].Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries); //Split the values

                                for (int i = 0; i < values.Length; i++) //For every value
                                {
                                    tbx.Text += key + ": " + values[i] + System.Environment.NewLine;//Add the object, with all fields and values
                                }
                            }
                        }
                        else //If fields are set
                        {
                            foreach (string field in fields) //Get the values of that field
                            {
                                string val = string.Empty;
                                if (objects[obj].ContainsKey(field))
                                {
                                    val = objects[obj][field];
                                }
                                else
                                {
                                    val = "[No Data]";
                                }

                                string[] values = val.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries); //Split the values

                                for (int i = 0; i < values.Length; i++) //For every value
                                {
                                    tbx.Text += field + ": " + values[i] + System.Environment.NewLine;//Add the object, with all fields and values
                                }
                            }
                        }
                    }
                    else
                    {
                        tbx.Text += System.Environment.NewLine; // Add a break after an object without information
                    }
                }
            else
            { //Else only add the object with no data attached 
                tbx.Text += "<<: [NO DATA]" + System.Environment.NewLine;
                tbx.Text += System.Environment.NewLine; // Require a break after an object is finished so its better readable
            }
        }
    }

    /// <summary>
    /// Carries one field's text, colour and license for the ListViewEx overload: TextValue is split
    /// into rows, Color sets the row text colour only when no fields list is given, and License
    /// fills the third cell in that same case.
    /// </summary>
    public class ListViewLine
    {
        private string _TextValue;
        private string _License;
        private System.Drawing.Color _color;

        public string TextValue
        {
            get { return this._TextValue; }
            set { this._TextValue = value; }
        }

        public string License
        {
            get { return this._License; }
            set { this._License = value; }
        }

        public System.Drawing.Color Color
        {
            get { return this._color; }
            set { this._color = value; }
        }

        /// <summary>
        /// The license defaults to an empty string, matching what the one-argument constructor
        /// sets.
        /// </summary>
        public ListViewLine(string textValue, System.Drawing.Color color, string license = "")
        {
            this.TextValue = textValue;
            this.Color = color;
            this.License = license;
        }

        /// <summary>
        /// Used when wrapping plain strings: black text and an empty license, which leaves the
        /// third cell blank.
        /// </summary>
        public ListViewLine(string textValue)
        {
            this.TextValue = textValue;
            this.Color = System.Drawing.Color.Black;
            this.License = string.Empty;
        }
    }
}
