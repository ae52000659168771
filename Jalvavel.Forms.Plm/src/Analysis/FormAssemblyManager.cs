using ElnoRa;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.PartView;

namespace Jalvavel.Forms.Plm.Analysis
{
	// Token: 0x020002D7 RID: 727
	public sealed class FormAssemblyManager : FormManager<FormAssembly>
	{
		// Token: 0x17000B88 RID: 2952
		// (get) Token: 0x06000AC8 RID: 2760 RVA: 0x0008B7D4 File Offset: 0x000899D4
		// (set) Token: 0x06000AC9 RID: 2761 RVA: 0x0008B7EC File Offset: 0x000899EC
		public int SelectedProject
		{
			get
			{
				return this.selectedProject;
			}
			set
			{
				this.selectedProject = value;
			}
		}

		// Token: 0x17000B89 RID: 2953
		// (get) Token: 0x06000ACA RID: 2762 RVA: 0x0008B7F8 File Offset: 0x000899F8
		// (set) Token: 0x06000ACB RID: 2763 RVA: 0x0008B810 File Offset: 0x00089A10
		public int SelectedAssembly
		{
			get
			{
				return this.selectedAssembly;
			}
			set
			{
				this.selectedAssembly = value;
			}
		}

		// Token: 0x17000B8A RID: 2954
		// (get) Token: 0x06000ACC RID: 2764 RVA: 0x0008B81C File Offset: 0x00089A1C
		// (set) Token: 0x06000ACD RID: 2765 RVA: 0x0008B834 File Offset: 0x00089A34
		public Keys KeyCodeReturn
		{
			get
			{
				return this.keyCodeReturn;
			}
			internal set
			{
				this.keyCodeReturn = value;
			}
		}

		// Token: 0x06000ACE RID: 2766 RVA: 0x0008B840 File Offset: 0x00089A40
		public FormAssemblyManager(int comId, int assId, string assemblyDisplayName)
		{
			this.selectedProject = comId;
			this.selectedAssembly = assId;
			this.ConfigureColumns();
			// These settings repeat and override the designer values, notably
			// AllowUserToChangeEditGrid which the designer leaves true, so the grid stays
			// read-only whatever the designer holds.
			base.Form.dgvParts.CanEditGrid = false;
			base.Form.dgvParts.AllowUserToAddRows = false;
			base.Form.dgvParts.AllowUserToDeleteRows = false;
			base.Form.dgvParts.AllowUserToChangeEditGrid = false;
			base.Form.dgvParts.SaveConfig = true;
			this.assemblyDisplayName = assemblyDisplayName;
		}

		// Token: 0x06000ACF RID: 2767 RVA: 0x0008B8E0 File Offset: 0x00089AE0
		public override void Load()
		{
			base.Load();
			// The grid asks for its rows through LoadingDataAuto, so HandleEvents must have
			// subscribed before this call or the grid stays empty.
			base.Form.dgvParts.LoadDataAuto();
		}

		// Token: 0x06000AD0 RID: 2768 RVA: 0x0008B900 File Offset: 0x00089B00
		protected override void Trad()
		{
			base.Trad();
			base.Form.Text = Traduction.TradWord("Загрузка из PLM");
			// A blank or null name leaves the plain translated title set just above.
			bool flag = !string.IsNullOrWhiteSpace(this.assemblyDisplayName);
			if (flag)
			{
				base.SetTitle(string.Format("{0} - <b>{1}</b>", Traduction.TradWord("Загрузка из PLM"), this.assemblyDisplayName));
			}
		}

		// Token: 0x06000AD1 RID: 2769 RVA: 0x0008B964 File Offset: 0x00089B64
		protected override void HandleEvents()
		{
			base.HandleEvents();
			base.Form.btnCancel.Click += this.btnCancel_Click;
			base.Form.dgvParts.LoadingDataAuto += this.dgvParts_LoadingDataAuto;
			base.Form.KeyDown += this.Form_KeyDown;
		}

		// Token: 0x06000AD2 RID: 2770 RVA: 0x0008B9E0 File Offset: 0x00089BE0
		protected override void UnhandleEvents()
		{
			// Must detach the same three handlers HandleEvents attached, or the manager stays
			// referenced by the form's controls.
			base.UnhandleEvents();
			base.Form.btnCancel.Click -= this.btnCancel_Click;
			base.Form.dgvParts.LoadingDataAuto -= this.dgvParts_LoadingDataAuto;
			base.Form.KeyDown -= this.Form_KeyDown;
		}

		// Token: 0x06000AD3 RID: 2771 RVA: 0x0008BA50 File Offset: 0x00089C50
		private void ConfigureColumns()
		{
			BuildViewColumns.Part(base.Form.dgvParts, ProjectManagerMode.ProjectManager, false, null);
			// Columns absent from the view built above are skipped, so a name missing here never
			// throws.
			foreach (string name in new List<string>
			{
				"compositionName", "codeProject", "codePart", "booIsAssembly", "isHardware", "isHandInstallation", "iconPath", "AssemblyDesignation", "AssemblyCategory", "codeStock", 
		"codeDrawing", "codeMaterial", "codePartFamilyCustomer"})
			{
				bool flag = base.Form.dgvParts.Columns.Contains(name);
				if (flag)
				{
					base.Form.dgvParts.Columns[name].Visible = false;
				}
			}
		}

		// Token: 0x06000AD4 RID: 2772 RVA: 0x0008BB38 File Offset: 0x00089D38
		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Form.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		// Token: 0x06000AD5 RID: 2773 RVA: 0x0008BB5C File Offset: 0x00089D5C
		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Escape;
			if (flag)
			{
				// Escape reuses the Cancel click path so both close with DialogResult.Cancel; this
				// relies on KeyPreview being set on the form so the key reaches here before the
				// grid.
				base.Form.btnCancel.RaiseClick();
			}
		}

		// Token: 0x06000AD6 RID: 2774 RVA: 0x0008BB8C File Offset: 0x00089D8C
		private void dgvParts_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			// A fresh database connection is opened per load and disposed once the part view is
			// built; each reload reads the current project and assembly ids.
			using (SP_Database sp_Database = new SP_Database(null))
			{
				e.DataSource = PartView_Factory.GetPartView(sp_Database, this.selectedProject, this.selectedAssembly);
			}
		}

		// Token: 0x04000D89 RID: 3465
		private string assemblyDisplayName;

		// Token: 0x04000D8A RID: 3466
		private int selectedProject = -1;

		// Token: 0x04000D8B RID: 3467
		private int selectedAssembly = -1;

		// Token: 0x04000D8C RID: 3468
		private Keys keyCodeReturn;
	}
}
