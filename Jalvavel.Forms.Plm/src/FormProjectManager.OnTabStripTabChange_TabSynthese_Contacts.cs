/*
 * Loads the project manager form's tab contents lazily, when the user switches to a tab. The two
 * tab-change handlers start a low-priority thread, a task or a direct load for each tab. Each
 * start is guarded by a field that is null until the first start, so a tab's load is not started
 * again while that field is set. The thread bodies do no data work themselves; they pass each UI
 * step to multiThreading.InvokeMethod. The remaining methods fill or clear the summary fields from
 * a ProjectInfos, toggle the summary pictures, and set up the lookup boxes' editor types and
 * queries for the current company.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Base.Users;
using NormeLin.Plm.PartLog;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public partial class FormProjectManager : FormStandardManager<FormProject>, ILockField
    {
        /// <summary>
        /// Only the info, summary and contacts tabs depend on COM_ID not being -1; the documents,
        /// part log and material and profile upgrade branches below run whatever COM_ID is.
        /// </summary>
        private void OnTabStripTabChange_TabSynthese_Contacts(object sender, TabStripTabChangedEventArgs e)
        {
            if((int)projectRow.COM_ID != -1)
            {
                // Both info tabs share loadingThread1, so opening either one loads the data for
                // both, and the second tab finds the field already set and starts nothing.
                if((e.NewTab == Form.tiInfo) || (e.NewTab == Form.tiInfosAdditional))
                {
                    if(loadingThread1 == null)
                    {
                        loadingThread1 = new System.Threading.Thread(() => ThreadInfos());
                        // Background loads run at lowest priority so the tab switch stays
                        // responsive; their UI work is passed through multiThreading.InvokeMethod.
                        loadingThread1.SetApartmentState(ApartmentState.MTA);
                        loadingThread1.Priority = ThreadPriority.Lowest;
                        loadingThread1.Start();
                    }
                }
                // ThreadSynthese calls the same LoadProjectInfos as the info tabs, but it has its
                // own field, so visiting both tab groups runs the load twice.
                if(e.NewTab == Form.tiSynthese)
                {
                    if(loadingThread2 == null)
                    {
                        loadingThread2 = new System.Threading.Thread(() => ThreadSynthese());
                        loadingThread2.SetApartmentState(ApartmentState.MTA);
                        loadingThread2.Priority = ThreadPriority.Lowest;
                        loadingThread2.Start();
                    }
                }
                if(e.NewTab == Form.tiContacts)
                {
                    // The guard is contactTable rather than a task field, so each visit starts a
                    // new task for as long as contactTable is still null.
                    if(contactTable == null)
                    {
                        var ts = new System.Threading.Tasks.Task(() => LoadContacts());
                        // Attention, lorsqu'on fini les taches, elles appartiennent toujours au thread principal
                        // pour accéder à la sable de l'interface, il faut utiliser ContinueWith avec le paramètre FromCurrentSynchronizationContext
                        // on precise juste ou se continu la tache, on reviens sur le thread principale
                        ts.ContinueWith(task => BindContacts(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                        ts.Start();                      
                    }
                }
            }
            if(e.NewTab == this.Form.tiDocuments)
            {
                // No guard here: the document links are reloaded on every visit to the tab.
                LoadDocLinks();
            }
            else if(e.NewTab == this.Form.tiProjectPartLog)
            {
                if(partLogTable == null)
                {
                    // The part log is loaded synchronously on the UI thread, so the wait cursor is
                    // set first.
                    Form.projectPartLog.Cursor = Cursors.WaitCursor;
                    // DoEvents lets the cursor change show before the blocking factory calls
                    // below.
                    Application.DoEvents();
                    try
                    {
                        // A non-null partLogTable marks the tab as loaded; the finally block
                        // restores the arrow cursor even when a factory call or InjectData throws.
                        partLogTable = PartLog_Factory.GetProjectPartLog(SelectedProject);
                        usersTable = Users_Factory.GetAll();
                        Form.projectPartLog.InjectData(partLogTable, usersTable);
                    }
                    finally
                    {
                        Form.projectPartLog.Cursor = Cursors.Arrow;
                    }
                }
            }
            else if(e.NewTab == this.Form.tiMaterialUpgrade)
            {
                // When COM_MAT_EQUIV does not give 1, no thread starts and loadingThread5 stays
                // null, so the flag is checked again on the next visit.
                if((loadingThread5 == null) && projectRow.COM_MAT_EQUIV.ToInt32(0) == 1)
                {
                    loadingThread5 = new System.Threading.Thread(() => ThreadSyntheseEquivMaterial());
                    loadingThread5.SetApartmentState(ApartmentState.MTA);
                    loadingThread5.Priority = ThreadPriority.Lowest;
                    loadingThread5.Start();
                }
            }
            else if(e.NewTab == this.Form.tiProfileUpgrade)
            {
                // Same rule as the material tab, with COM_PRF_EQUIV and loadingThread6.
                if((loadingThread6 == null) && (projectRow.COM_PRF_EQUIV.ToInt32(0) == 1))
                {
                    loadingThread6 = new System.Threading.Thread(() => ThreadSyntheseEquivProfile());
                    loadingThread6.SetApartmentState(ApartmentState.MTA);
                    loadingThread6.Priority = ThreadPriority.Lowest;
                    loadingThread6.Start();
                }
            }
        }

        /// <summary>
        /// Handler for the length and weight summary tabs, with the same COM_ID check and one
        /// thread field per tab.
        /// </summary>
        private void OnTabStripTabChange_TabSynthese_LongueurPoidsPlat(object sender, TabStripTabChangedEventArgs e)
        {
            if((int)projectRow.COM_ID != -1)
            {
                if(e.NewTab == this.Form.tiSyntheseLongueur)
                {
                    if(loadingThread3 == null)
                    {
                        loadingThread3 = new System.Threading.Thread(() => ThreadSyntheseLongeur());
                        loadingThread3.SetApartmentState(ApartmentState.MTA);
                        loadingThread3.Priority = ThreadPriority.Lowest;
                        loadingThread3.Start();
                    }
                }
                if(e.NewTab == this.Form.tiSyntheseWeight)
                {
                    if(loadingThread4 == null)
                    {
                        loadingThread4 = new System.Threading.Thread(() => ThreadSyntehseWgt());
                        loadingThread4.SetApartmentState(ApartmentState.MTA);
                        loadingThread4.Priority = ThreadPriority.Lowest;
                        loadingThread4.Start();
                    }
                }
            }
        }

        #region Tache

        /// <summary>
        /// Fills the summaries, then shows the pictures, loads the drawing status and sets up the
        /// lookup fields, each step through multiThreading.InvokeMethod.
        /// </summary>
        private void ThreadInfos()
        {
            multiThreading.InvokeMethod(() => LoadProjectInfos());
            multiThreading.InvokeMethod(() => EnabledPicture(true));
            multiThreading.InvokeMethod(() => Form.drawingStatusChart.LoadStatus());
            // These three assignments set the same editor types as the dbstb*_Init handlers below,
            // so the lookup boxes have them once the info tab has loaded.
            multiThreading.InvokeMethod(() => Form.dbstbTreatment.UserControlCreationType = typeof(Base.FormTreatmentManager));
            multiThreading.InvokeMethod(() => Form.dbstbMaterial.UserControlCreationType = typeof(Base.FormMaterialManager));
            multiThreading.InvokeMethod(() => Form.dbstbPainting.UserControlCreationType = typeof(Base.FormPaintingManager));
            multiThreading.InvokeMethod(() => Form.ecCle0.ModeRequete = true);
        }

        /// <summary>
        /// The summary tab only needs the project figures, without the pictures, drawing status or
        /// lookup setup that ThreadInfos adds.
        /// </summary>
        private void ThreadSynthese()
        {
            multiThreading.InvokeMethod(() => LoadProjectInfos());
        }

        /// <summary>
        /// Each of these four thread bodies passes one load method to multiThreading.InvokeMethod
        /// and does nothing else.
        /// </summary>
        private void ThreadSyntheseLongeur()
        {
            multiThreading.InvokeMethod(() => LoadSummaryLengths());
        }

        private void ThreadSyntehseWgt()
        {
            multiThreading.InvokeMethod(() => LoadSummaryWeight());
        }

        private void ThreadSyntheseEquivMaterial()
        {
            multiThreading.InvokeMethod(() => LoadMaterialEquivalence());
        }

        private void ThreadSyntheseEquivProfile()
        {
            multiThreading.InvokeMethod(() => LoadProfileEquivalence());
        }

        #endregion tache

        #region "Tache Fill"

        /// <summary>
        /// Writes weights and the area through SP_Val and counts as text through ToString. On null,
        /// the SP_Val fields are set to 0 and the count text boxes are set to an empty string, so
        /// counts show blank rather than 0. It sets control properties directly, so it must be
        /// called on the UI thread.
        /// </summary>
        private void FillTasksInfosOrSynthese_Threads(ProjectInfos aInfo)
        {
            if(aInfo != null)
            {
                Form.tbmGrossWeight.SP_Val = aInfo.GrossWeight;
                Form.tbmTheoreticalWeightSum.SP_Val = aInfo.TheoreticalWeight;
                Form.tbmCad.SP_Val = aInfo.CadWeight;
                Form.tbNbPart.Text = aInfo.NbPart.ToString();
                Form.tbNbDistinctPart.Text = aInfo.NbDistinctPart.ToString();
                Form.tbmNetWeight.SP_Val = aInfo.Weight;
                Form.tbNbDistinctSubAssembly.Text = aInfo.NbDistinctSubAssembly.ToString();
                Form.tbmAveragePartWgt.SP_Val = aInfo.AveragePartWeight;
                Form.tbNbDistinctAssembly.Text = aInfo.NbDistinctAssembly.ToString();
                Form.tbmSurface.SP_Val = aInfo.Area;
                Form.tbNbAssembly.Text = aInfo.NbAssembly.ToString();
                Form.tbmPoidsPrd.SP_Val = aInfo.WeightPrd;
                Form.tbNbSubAssembly.Text = aInfo.NbSubAssembly.ToString();
            }
            else
            {
                Form.tbmGrossWeight.SP_Val = 0;
                Form.tbNbAssembly.Text = string.Empty;
                Form.tbNbPart.Text = string.Empty;
                Form.tbmPoidsPrd.SP_Val = 0;
                Form.tbmNetWeight.SP_Val = 0;
                Form.tbmTheoreticalWeightSum.SP_Val = 0;
                Form.tbNbDistinctSubAssembly.Text = string.Empty;
                Form.tbmAveragePartWgt.SP_Val = 0;
                Form.tbNbDistinctAssembly.Text = string.Empty;
                Form.tbNbDistinctPart.Text = string.Empty;
                Form.tbmCad.SP_Val = 0;
                Form.tbmSurface.SP_Val = 0;
                Form.tbNbSubAssembly.Text = string.Empty;
            }

        }

        /// <summary>
        /// Only the weight and surface group box's cursor changes; its child controls are not set
        /// here.
        /// </summary>
        private void CursorPicture(Cursor cur)
        {
            Form.gpPoidsSurface.Cursor = cur;
        }

        /// <summary>
        /// The two sub-assembly pictures change only when Param.bPreAssemblage is true; otherwise
        /// they keep whatever visibility they already have.
        /// </summary>
        private void EnabledPicture(bool aEnabled)
        {
            Form.pbWeight.Visible = aEnabled;
            Form.pbWeightPrd.Visible = aEnabled;
            Form.pbNbAssembly.Visible = aEnabled;
            if(Param.bPreAssemblage == true)
            {
                Form.pbNbSubAssembly.Visible = aEnabled;
                Form.pbDistinctNbSubAssembly.Visible = aEnabled;
            }
            Form.pbNbDistinctAssembly.Visible = aEnabled;
            Form.pbNbDistinctPart.Visible = aEnabled;
            Form.pbNetWeight.Visible = aEnabled;
            Form.pbNbPart.Visible = aEnabled;
            Form.pbCadWeight.Visible = aEnabled;
            Form.pbArea.Visible = aEnabled;
            Form.pbNetWeight.Visible = aEnabled;
            Form.pbAveragePartWeight.Visible = aEnabled;
        }

        #endregion "Tache Fill"

        /// <summary>
        /// The chart reloads only when all three hold: the project is not being created,
        /// Param.DrawingStatus is on and the drawing status panel is visible.
        /// </summary>
        private void LoadDrawingStatus()
        {
            if(bEnCreation == false)
            {
                if(Param.DrawingStatus)
                {
                    if(form.grpPnlDrawingStatus.Visible)
                    {
                        Form.drawingStatusChart.LoadStatus();
                    }
                }
            }
        }

        /// <summary>
        /// UserControlCreationType is the manager form type that the lookup box is given for
        /// editing its values; the other dbstb*_Init handlers follow the same pattern.
        /// </summary>
        private void dbstbTreatment_Init(object sender, EventArgs e)
        {
            Form.dbstbTreatment.UserControlCreationType = typeof(Base.FormTreatmentManager);
        }

        private void dbstbMaterial_Init(object sender, EventArgs e)
        {
            Form.dbstbMaterial.UserControlCreationType = typeof(Base.FormMaterialManager);
        }

        private void dbstbPainting_Init(object sender, EventArgs e)
        {
            Form.dbstbPainting.UserControlCreationType = typeof(Base.FormPaintingManager);
        }

        /// <summary>
        /// The project lookup list is limited to the contract selectedContract when contracts are shown and selectedContract
        /// is not -1; otherwise it lists every project of the current company.
        /// </summary>
        private void ecCle0_Init(object sender, EventArgs e)
        {
            // ModeRequete is set before Requete in both branches. For example, with
            // AfficheContract true and selectedContract 12, the contract query is used; with
            // selectedContract -1, the company query is used.
            Form.ecCle0.ModeRequete = true;
            if(AfficheContract == true && selectedContract != -1)
            {
                Form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForContractAndCompany(selectedContract, CurrentCompany.ID);
            }
            else
            {
                Form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
            }
        }

        private void dbstbClient_Init(object sender, EventArgs e)
        {
            Form.dbstbClient.UserControlCreationType = typeof(Base.FormCustomerManager);
        }

        private void dbstbTypeAffaire_Init(object sender, EventArgs e)
        {
            // This lookup gets both an editor type and a company-scoped query.
            Form.dbstbTypeAffaire.UserControlCreationType = typeof(Base.FormProjectTypeManager);
            Form.dbstbTypeAffaire.ModeRequete = true;
            Form.dbstbTypeAffaire.Requete = NormeLin.Base.Project_Type.Project_Type_Factory.sRequeteIdNamProjectTypeForCompany(CurrentCompany.ID);
        }

        private void dbstbTypeAffaire_BeforeOpen(object sender, UserControlBeforeOpenEventArgs e)
        {
            // The opened form receives the company name and ID as key 0 and the text typed in the
            // box as key 1.
            e.UserControlForm.sValeurCle0 = CurrentCompany.Name;
            e.UserControlForm.iValeurCle0 = CurrentCompany.ID;
            e.UserControlForm.sValeurCle1 = e.sValue;
        }

        private void UserControl_BeforeOpen(object sender, UserControlBeforeOpenEventArgs e)
        {
        }

        private void dbstbProjectCategory_Init(object sender, EventArgs e)
        {
            Form.dbstbProjectCategory.UserControlCreationType = typeof(Base.FormProjectCategoryManager);
        }

        private void dbstbExcCls_Init(object sender, EventArgs e)
        {
            // This lookup gets only a company-scoped query, with no editor type.
            Form.dbstbExcCls.ModeRequete = true;
            Form.dbstbExcCls.Requete = NormeLin.Base.ExecutionClass.ExecutionClass_Factory.sRequeteExecutionClassesForCompany(CurrentCompany.ID);
        }

    }
}
