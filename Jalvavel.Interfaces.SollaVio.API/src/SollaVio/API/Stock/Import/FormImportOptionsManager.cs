/*
 * Ties FormImportOptions to the given ImportOptions object: the constructor makes it the binding
 * source, so checkbox edits land in it. Initialize then passes it to the connection view and opens
 * the connection tab.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
	{
		private ImportOptions options;

		public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
			: base(isReadOnly)
		{
			this.options = options;
			// This replaces the design-time type with the live options object.
			base.Form.bsOptions.DataSource = this.options;
		}

		protected override void Trad()
		{
			base.Form.Text = Traduction.TradWord(base.Form.Text);
			base.Trad();
		}

		public override void Load()
		{
			base.Load();
		}

		protected override void Initialize()
		{
			base.Initialize();
			base.Form.fsApiBaseOptionsView.SetFsApiBaseOptions(this.options);
			base.Form.stcOptions.SelectedTab = base.Form.stiCnx;
		}
	}
}
