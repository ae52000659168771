using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.ProjectManager.RotationChecking
{
    /// <summary>
    /// Written piece (no part holds it): the editor of one profile kind's rotation settings that TypeRotationPriorityControl
    /// shows in each of its four tabs. It holds a RotationSettings: the drill-through flag is a check box and each face of
    /// each tooling priority a checked line (checked = the face is used, unchecked = Face.Disable); every edit hands a new
    /// RotationSettings to Settings and raises SettingsChanged, which the tab control gathers into its TypeRotationSettings.
    /// </summary>
    public class RotationPriorityControl : SpUserControl
    {
        private readonly CheckBox chkDrillThrough = new CheckBox();
        private readonly CheckedListBox lstFaces = new CheckedListBox();
        private readonly List<Face> faceLines = new List<Face>();
        private RotationSettings settings = new RotationSettings();
        private bool filling;

        /// <summary>Raised when an edit gives new settings.</summary>
        public event EventHandler SettingsChanged;

        public RotationPriorityControl()
        {
            chkDrillThrough.Text = ValvoNia.Base.Traduction.TradWord("DrillThrough");
            chkDrillThrough.Dock = DockStyle.Top;
            lstFaces.Dock = DockStyle.Fill;
            lstFaces.CheckOnClick = true;
            Controls.Add(lstFaces);
            Controls.Add(chkDrillThrough);
            chkDrillThrough.CheckedChanged += (s, e) => OnEdited();
            lstFaces.ItemCheck += (s, e) => OnFaceChecked(e.Index, e.NewValue == CheckState.Checked);
        }

        /// <summary>The profile kind whose settings the control edits.</summary>
        public ProfileType ProfileType { get; set; }

        /// <summary>The settings shown; null shows (and holds) empty settings.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RotationSettings Settings
        {
            get { return settings; }
            set
            {
                settings = value ?? new RotationSettings();
                Fill();
            }
        }

        private void Fill()
        {
            filling = true;
            try
            {
                chkDrillThrough.Checked = settings.DrillThrough;
                lstFaces.Items.Clear();
                faceLines.Clear();
                foreach (ToolingPriority tooling in settings.PrioritySettings?.Toolings ?? new List<ToolingPriority>())
                    foreach (Face face in tooling.Faces ?? new List<Face>())
                    {
                        faceLines.Add(face);
                        lstFaces.Items.Add(tooling.ToolingType + " : " + face.Value, !face.Disable);
                    }
            }
            finally
            {
                filling = false;
            }
        }

        private void OnFaceChecked(int index, bool used)
        {
            if (filling || index < 0 || index >= faceLines.Count)
                return;
            faceLines[index].Disable = !used;
            OnEdited();
        }

        private void OnEdited()
        {
            if (filling)
                return;
            // A new instance, so the owner sees a change even where it compares by reference.
            settings = new RotationSettings
            {
                DrillThrough = chkDrillThrough.Checked,
                PrioritySettings = new PrioritySettings
                {
                    Toolings = (settings.PrioritySettings?.Toolings ?? new List<ToolingPriority>())
                        .Select(t => new ToolingPriority { ToolingType = t.ToolingType, Faces = (t.Faces ?? new List<Face>()).Select(f => new Face(f.Value) { Disable = f.Disable }).ToList() })
                        .ToList()
                }
            };
            // The lines now stand for the faces of the new settings (same order); the list itself is left as it is.
            faceLines.Clear();
            foreach (ToolingPriority tooling in settings.PrioritySettings.Toolings)
                faceLines.AddRange(tooling.Faces);
            SettingsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
