/*
 * Drives a FormOptions-derived dialog through the base FormManager, exposing the form and its name
 * and titling it with the translated application name. OK and Cancel set the form's DialogResult
 * before closing it, while Escape closes without setting one.
 */
using Controls = ElnoRa;
using System;
using System.Windows.Forms;
using Jalvavel.Forms;
using ValvoNia.Base;
using QuavoRio.Application;

namespace QuavoRio.Forms
{
	internal class FormOptionsManager<T> : FormManager<T>, Controls.SimpleManagedForm where T : FormOptions
	{
		protected TeklaApplication application;
		
		internal FormOptionsManager(TeklaApplication application)
		{
			this.application = application;
		}
		
		protected override void Initialize()
		{
			base.Initialize();
		}
		
		public string Name {
			get { return form.Name;	}
		}
		
		public Form GetForm() {
			return form;
		}
		
		/// <summary>
		/// The title is set before base.Trad runs.
		/// </summary>
		protected override void Trad()
		{
			SetTitle(Traduction.TradWord(application.Name, application.Name));
			
			base.Trad();
		}
		
		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			// Each handler added here is removed in UnhandleEvents; if the two lists differ, a
			// second wiring would fire a handler twice.
			form.KeyDown += FormKeyDown;
			
			form.btnOk.Click += BtnOKClick;
			form.btnCancel.Click += BtnCancelClick;
		}
		
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			
			form.KeyDown -= FormKeyDown;
			
			form.btnOk.Click -= BtnOKClick;
			form.btnCancel.Click -= BtnCancelClick;
		}
		
		protected virtual void BtnCancelClick(object sender, EventArgs e) {
			form.DialogResult = DialogResult.Cancel;
			
			Close();
		}
		
		protected virtual void BtnOKClick(object sender, EventArgs e) {
			form.DialogResult = DialogResult.OK;
			
			Close();
		}
		
		protected virtual void FormKeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) Close();
		}
	}
}
