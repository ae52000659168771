/*
 * Loads one company by its key and edits its scribing options on the form. Open binds the
 * company's first row to the form's binding source and registers the table with SpDatabase.
 * Cancel, BeforeSave and Load then work from that state. Open must run before Cancel, which reads
 * the row that Open stores.
 */
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Base.Company;
using NormeLin.Base.Group_ForUsers;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.ProjectManager
{
	/// <summary>
	/// Summary description for FormScribingCompanyOptionsManager.
	/// </summary>
	public sealed class FormScribingCompanyOptionsManager : FormStandardManager<FormScribingCompanyOptions>
	{		
	    private Company_Table _companyTable;
        private Company_Row _companyRow;
		
		public FormScribingCompanyOptionsManager()
		{	
		    LockStandard = new LockStandard(Name, "Company");
		}
				
		protected override void FormVisible()
		{
		    base.FormVisible();
            if (Verrou == Verrou.ReadOnly)
            {
                // ReadOnly mode disables the whole option control so the bound options can't be
                // edited.
                Form.scribingOptionControl.Enabled = false;
            }
		}

        protected override void Cancel()
	    {
	        base.Cancel();
            // Copies the row's CPY_SCRIBING_OPT value back into CurrentCompany.ScribingOptions.
            CurrentCompany.ScribingOptions = _companyRow.CPY_SCRIBING_OPT.ToString();
	    }
		
		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
		{			
		    base.BeforeSave(e);

		    // Null options stop the save through e.Cancel. Otherwise the options are serialized
		    // into CurrentCompany.
		    if(Form.scribingOptionControl.ScribingOptions == null)
		    {				
				e.Cancel = true;
				return;
            }

            CurrentCompany.ScribingOptions = ValvoNia.Services.Cad.Scribing.ScribingComputationOptions.Serialize(Form.scribingOptionControl.ScribingOptions);
		}		
		
		protected override void Open(string key)
		{
			base.Open(key);										
			_companyTable = Company_Factory.GetById(key.ToInt32());
			// Only the first row of the company lookup is bound and edited.
			_companyRow = _companyTable.GetFirst();
			Form.bsCompanyRow.DataSource = _companyRow;                    
			SpDatabase.Add(_companyTable);
		}
				
		protected override void HandleEvents()
		{	
		   base.HandleEvents();	   
		}
		
		protected override void UnhandleEvents()
		{
              base.UnhandleEvents();
		}
		
		public override void Load()
		{			
			base.Load();
			switch (Verrou)
			{
				case Verrou.Modifiable:
					// Only Modifiable mode sets the company lookup query and turns off deletion.
					Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
					DisableBtnDelete = true;					
					break;				
				case Verrou.Consulter:
				case Verrou.ReadOnly:
			    case Verrou.Undefined:
				case Verrou.LockOk:									
				break;							
			}	
		}		
	}
}
