/*
 * Runs a modal dialog that copies a planning project. It loads the company's planning projects
 * into the source picker and preselects one. On OK it checks that the name and source fields are
 * filled, then packs the chosen options into a PlpCopyParameters object. A background worker runs
 * the copy off the UI thread. On completion the dialog restores the cursor and either closes with
 * OK or shows the error and re-enables its buttons. Changing the source project switches which
 * copy options are allowed.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using ZalneBex;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Plan
{

	#region Copy Parameters
/// <summary>
/// Carries the dialog's choices to the worker thread; StartCopy writes the new project's id back
/// into DestPlpId.
/// </summary>
internal class PlpCopyParameters
{
	internal int	SourcePlpId;
	internal string	DestName;
	/// <summary>
	/// 0, 1 or 2, derived from the two link check boxes in OkClickEvent.
	/// </summary>
	internal int	ProjectCopyLevel;
	internal bool	CopyExcludedResources;
	internal int	UsrId;
	internal int	DestPlpId;
}
	#endregion

public sealed class FormCopyPlanningProjectManager : FormManager<FormCopyPlanningProject>
{
#region Fields
// Déclaration
ChampObligatoire                ecCop;
// Implémentation
Cursor mouse = null;
/// <summary>
/// -1 until the constructor sets it; it becomes the picker's initial key in LoadFormData.
/// </summary>
int selectedPlp		= -1;
int cpyId		        = -1;
#endregion

#region Constructors
public FormCopyPlanningProjectManager( int cpyId, int selectedPlpId) : base() 
	{
                       this.cpyId = cpyId;
                       this.selectedPlp = selectedPlpId;
                       // Registers the name box and the source picker as required fields, reported
                       // through the form's error provider; OkClickEvent checks them with Verify.
                       this.ecCop = new ChampObligatoire();
                       this.ecCop.ErrorProvider = this.Form.errorProviderForm;
                       this.ecCop.Add(
				this.Form.tbCopysName,
				this.Form.dbstbSourcePlp);
	}
#endregion

#region Load
public override void Load()
       
	{
	base.Load();
        this.LoadFormData();
	}
  
protected override void Trad()
{
base.Trad();
this.Form.Text = ValvoNia.Base.Traduction.TradWord(this.Form.Text);
}

public override DialogResult ShowDialog()
	{
	// Focus returns false when the control cannot take focus yet, so the name box is made the
	// active control instead and receives focus once the dialog shows.
	if(!this.form.tbCopysName.Focus())
		this.form.ActiveControl = this.form.tbCopysName;
	return base.ShowDialog();
	}
#endregion

#region Gestion des evenenements
protected override void HandleEvents()
	{
	base.HandleEvents();
        #region Events
      
        // Key changes on the source picker re-evaluate the copy options through SourcePlpChanged.
        this.Form.dbstbSourcePlp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.SourcePlpChanged);
        this.Form.KeyDown						 += new KeyEventHandler(this.KeyDownEventHandler);
        this.Form.FormClosing					 += new FormClosingEventHandler(this.FormClosingEventHandler);
        this.Form.btnCancel.Click            +=new EventHandler(this.CancelClickEvent);
        this.Form.btnOk.Click   +=new EventHandler(this.OkClickEvent);
        this.Form.bgwCopy.DoWork                 += new System.ComponentModel.DoWorkEventHandler(this.StartCopy);
        this.Form.bgwCopy.RunWorkerCompleted     += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FinishCopy);
        #endregion
	}

protected override void UnhandleEvents()
	{
        base.UnhandleEvents();
        #region Events
        // Removes the same handlers HandleEvents added; a new delegate with the same target and
        // method matches the one added.
        this.Form.dbstbSourcePlp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.SourcePlpChanged);
        this.Form.KeyDown					     -= new KeyEventHandler(this.KeyDownEventHandler);
        this.Form.FormClosing					 -= new FormClosingEventHandler(this.FormClosingEventHandler);
        this.Form.btnCancel.Click                -=new EventHandler(this.CancelClickEvent);
        this.Form.btnOk.Click                    -=new EventHandler(this.OkClickEvent);
        this.Form.bgwCopy.DoWork                 -= new System.ComponentModel.DoWorkEventHandler(this.StartCopy);
        this.Form.bgwCopy.RunWorkerCompleted     -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.FinishCopy);
        #endregion
	}
#endregion

#region LoadData
private void LoadFormData()
       
	{
        this.Form.dbstbSourcePlp.ModeRequete = true;
        this.Form.dbstbSourcePlp.Requete = PlanningProject_Factory.PlpListForCompanyQuery(cpyId,PlanningProjectMode.Planning );
        this.Form.dbstbSourcePlp.ValeurCleInt = selectedPlp;
        // Called directly so the option check boxes match the preselected project without waiting
        // for a change notification.
        this.SourcePlpChanged();			
     	// Binds the drawing-link box's Checked state to the project-link box's Checked state, so
     	// the two follow each other.
     	this.Form.cbKeepDwgLink.DataBindings.Add(new Binding("Checked",this.form.cbKeepProjectLink, "Checked", false, DataSourceUpdateMode.OnPropertyChanged));	

	}
private void SourcePlpChanged()
       
	{
            // An empty key becomes 0 here. For a standard project, every option is cleared and the
            // project-link and excluded-resource boxes are locked.
            if(PlanningProject_Factory.IsStandardProject(this.form.dbstbSourcePlp.ValeurCleInt.ToInt32(0)))
            {
                this.Form.cbKeepDwgLink.Checked=false;
                this.Form.cbKeepProjectLink.Checked = false;
                this.Form.cbKeepExcludedResources.Checked = false;
                this.Form.cbKeepExcludedResources.Enabled = false;
                this.Form.cbKeepProjectLink.Enabled= false;
              
            }
            else
            {
                this.Form.cbKeepProjectLink.Enabled = true;
                this.Form.cbKeepExcludedResources.Enabled = true;
            }
	}

private void SourcePlpChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
	    // Only a change of the selected key matters; other property notifications are ignored.
	    if(e.PropertyName== "ValeurCleInt")
	    {
		    this.SourcePlpChanged();
	    }
	}
#endregion
		
#region Event
            
private void KeyDownEventHandler(object sender, System.Windows.Forms.KeyEventArgs e)
{
if (e.KeyData == System.Windows.Forms.Keys.Escape)
{
this.Form.btnCancel.RaiseClick();
return;
}
// Return fires OK only while the button is enabled, so a second copy cannot start while one is
// running.
if (e.KeyData == System.Windows.Forms.Keys.Return)
{
if (this.form.btnOk.Enabled)
{
this.Form.btnOk.RaiseClick();
}
}
}
	
private void FormClosingEventHandler(object sender, FormClosingEventArgs e)
	{
	// User-initiated or unspecified closes are vetoed when validation of the form's controls
	// fails.
	if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing || e.CloseReason == CloseReason.None)
            e.Cancel = !this.form.Validate();
	}
	
	
private void CancelClickEvent(System.Object sender, System.EventArgs e)
       
{
// The button is disabled during a copy, so neither a click nor Escape can close the dialog
// mid-copy.
if(this.Form.btnCancel.Enabled)
	this.Form.DialogResult = DialogResult.Cancel;
}
	
private void OkClickEvent(System.Object sender, System.EventArgs e)
       
	{
	// check if required fields are filled
	ecCop.Verify(true);
	// Stops before any state changes when a required field is empty.
	if (this.Form.errorProviderForm.HasError) return;
       
	//Desactiver le bouton OK
		
	this.Form.btnOk.Enabled = false;

	// Init copy parameters
	PlpCopyParameters param = new PlpCopyParameters();
                
	// Requires a positive project id; ToInt32(-1) turns an unconvertible key into -1.
	if ((this.Form.dbstbSourcePlp.ValeurCleInt != null) && (this.Form.dbstbSourcePlp.ValeurCleInt.ToInt32(-1) > 0) )
		{
			param.SourcePlpId			= this.Form.dbstbSourcePlp.ValeurCleInt.ToInt32(0);
			param.DestName				= this.Form.tbCopysName.Text.Trim();
			// Keep external links and ths shapes linked
			param.ProjectCopyLevel		= (this.Form.cbKeepDwgLink.Checked ? 2 : 1 ) * (this.Form.cbKeepProjectLink.Checked ? 1 : 0);			
                        param.CopyExcludedResources = this.form.cbKeepExcludedResources.Checked;
 
			param.UsrId					= CurrentUser.ID;
 		   // Start Sub-Task in background
                        mouse=this.form.Cursor;
			this.Form.Cursor = Cursors.WaitCursor;				
			this.Form.btnOk.Enabled = false;
			this.Form.btnCancel.Enabled = false;
			this.Form.bgwCopy.RunWorkerAsync(param);
		}
}
#endregion

#region BackGround worker	
/////BackGround worker start

private void StartCopy(object sender,System.ComponentModel.DoWorkEventArgs e)
	{
		
		// Runs on the worker thread and touches only the parameter object, not controls. An
		// exception thrown by the copy reaches FinishCopy as e.Error.
		PlpCopyParameters param = e.Argument as PlpCopyParameters;
		param.DestPlpId = PlanningProject_Factory.PlanningProjectCopy(
											param.SourcePlpId, 
											param.DestName, 
											param.ProjectCopyLevel,
											param.CopyExcludedResources);
	}

private void FinishCopy(object sender,System.ComponentModel.RunWorkerCompletedEventArgs e)
	{    
	// The cursor is restored on both success and failure.
	this.Form.Cursor= mouse;
	if(e.Error!=null)
            {
                // The worker's exception is wrapped for display, and both buttons are re-enabled
                // so the user can retry or cancel.
                ElnoRa.Data.MessageBox.Show(new NormeLin.SP_SQLDatabaseException(e.Error));
                this.Form.btnCancel.Enabled=true;
                this.Form.btnOk.Enabled = true;
            }
	else
            {
       	        // The result is set before Close, so the caller of ShowDialog receives OK.
       	        this.Form.DialogResult = DialogResult.OK;
      	        this.Form.Close();
            }

	}

////BackGround worker end
#endregion

#region Dispose
public override void Dispose()
       
	{
	base.Dispose();
	}
#endregion
}
}
