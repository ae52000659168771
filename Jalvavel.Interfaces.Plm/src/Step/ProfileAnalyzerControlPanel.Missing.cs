using System;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Step;

namespace Jalvavel.Interfaces.Plm.Step
{
    /// <summary>
    /// The STEP import screen's profile-analyzer panel (in no part; written from FormImportStepManager, which gives it the
    /// unit, the profile table and the picked part, asks it to refresh its list and listens to its events). It lists the
    /// picked part's analysis results; picking a row makes that result the part's default (StepPart.SetDefaultResultItem) and
    /// raises SelectedResultChanged. Its profile creation and complex-part editing (ProfileCreated, ComplexPartPropertyCHanged)
    /// are in no piece: the events are declared and nothing here raises them.
    /// </summary>
    public class ProfileAnalyzerControlPanel : UserControl
    {
        internal DataGridView dgvResults;
        private StepPart part;

        public ProfileAnalyzerControlPanel()
        {
            this.dgvResults = new DataGridView();
            this.dgvResults.Dock = DockStyle.Fill;
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.MultiSelect = false;
            this.dgvResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.SelectionChanged += DgvResults_SelectionChanged;
            this.Controls.Add(this.dgvResults);
            this.Name = "ProfileAnalyzerControlPanel";
        }

        public event EventHandler SelectedResultChanged;

        /// <summary>Raised with the new profile's name as sender (the manager then applies it to the parts).</summary>
        public event EventHandler ProfileCreated;

        public event EventHandler ComplexPartPropertyCHanged;

        /// <summary>The unit the lengths are shown in.</summary>
        public Unite Unit { get; set; }

        /// <summary>The PLM's profiles, which a result's profile is matched against.</summary>
        public NormeLin.Base.Profile.Profile_Table ProfileTable { get; set; }

        /// <summary>The picked part (null: no part); its results are listed.</summary>
        public StepPart Part
        {
            get { return this.part; }
            set
            {
                this.part = value;
                UpdateDgvDataSource();
            }
        }

        /// <summary>Lists the part's analysis results again and selects its default one.</summary>
        public void UpdateDgvDataSource()
        {
            this.dgvResults.SelectionChanged -= DgvResults_SelectionChanged;
            this.dgvResults.DataSource = null;
            if (this.part != null && this.part.AnalysisResult != null)
            {
                this.dgvResults.DataSource = new BindingSource(this.part.AnalysisResult, null);
                int index = this.part.SelectedResultIndex;
                this.dgvResults.ClearSelection();
                if (index > -1 && index < this.dgvResults.Rows.Count)
                    this.dgvResults.Rows[index].Selected = true;
            }
            this.dgvResults.SelectionChanged += DgvResults_SelectionChanged;
        }

        private void DgvResults_SelectionChanged(object sender, EventArgs e)
        {
            if (this.part == null || this.dgvResults.SelectedRows.Count == 0)
                return;

            this.part.SetDefaultResultItem(this.dgvResults.SelectedRows[0].Index);
            SelectedResultChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
