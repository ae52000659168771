/*
 * Connects FormExportOptions to an OptionsExport. The constructor binds the object and gives the
 * link picker its query, and the Shown handler decides whether to offer the date row. Accept turns
 * a visible date into FeedBackFbkCslId before base acceptance. The Shown handler is attached in
 * HandleEvents and removed in UnhandleEvents.
 */
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms.Data.Link;
using System;

namespace Jalvavel.Interfaces.Stock.BranoLia.Export
{
	public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
	{
		OptionsExport options;

		public FormExportOptionsManager(OptionsExport options, bool isReadOnly) : base(isReadOnly)
		{
			this.options = options;

			form.bsOptions.DataSource = this.options;
            form.dbLinkImport.Requete = Link_Factory.RequeteInterfaceScControlsImport();
        }

		protected override void Accept()
		{
			if (form.dtRemonte.Visible)
				options.FeedBackFbkCslId = FeedbackFbkCsl_Factory.GetMinFeedBackFbkCslCompanyCourante(form.dtRemonte.Value);

			base.Accept();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();

			form.Shown += formShown;
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			form.Shown -= formShown;
		}

		void formShown(object sender, EventArgs e)
		{
			// Shown only while the id is still negative, such as the default -1, and
			// FeedBackNotEmptyCompanyCourante returns true; an id of 5 hides it.
			form.dtRemonte.Visible = this.options.FeedBackFbkCslId < 0 && FeedbackFbkCsl_Factory.FeedBackNotEmptyCompanyCourante();
			form.lblRemonte.Visible = form.dtRemonte.Visible;
			if (form.dtRemonte.Visible)
			{
				// MaxDate is set first so the default of now falls within range and no later date
				// can be picked.
				form.dtRemonte.MaxDate = DateTime.Now;
				form.dtRemonte.Value = DateTime.Now;
			}
		}
	}
}
