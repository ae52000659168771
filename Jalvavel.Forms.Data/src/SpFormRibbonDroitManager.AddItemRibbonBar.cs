/*
 * Turns one rights row into a ribbon entry. AddItemRibbonBar reads the row's TYPE_EVT code and
 * picks what to do: create a button under root, create it only when a Param flag, module or
 * authorisation allows, or only register the row's function for the current user. Created buttons
 * mostly carry a Function_Form in their Tag, which some cases configure with SetParameterFunction
 * before any click. Buttons switched off here are gathered in the shared disabledRibbonItems list.
 * Later, BtnItemClick starts the tagged Function_Form, Function_End handlers call ActionMenu, and
 * the case 33 import button runs through RunLinkImport.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using Jalvavel.Forms.Data.Link;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;
using VelviLor;
using System;
using System.Data;
using DevComponents.DotNetBar;

using System.Windows.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        /// <summary>
        /// Called once per row. Rows whose code has no case, 52 included, fall to default and add
        /// nothing. Convert.ToInt32 throws on DBNull, so each row must hold a TYPE_EVT value.
        /// </summary>
        private void AddItemRibbonBar(RibbonBar root, DataRow Row)
        {


            switch (Convert.ToInt32(Row[SpFormRibbonDroit.TYPE_EVT]))
            {
                case 1:
                    var btnbase = CreateRibbonButton(root, Row, false);

                    // With AutoExpandOnClick set, a click on the button opens its sub-items.
                    btnbase.AutoExpandOnClick = true;
                    SetTradControlRecursifException(btnbase);

                    TraiteEvtFunctionSpec(btnbase, 1);
                    var fctbutton = btnbase.Tag as Function_Form;
                    // A missing Function_Form in the Tag disables the button as well, because the
                    // null check comes before bCreation is read.
                    btnbase.Enabled = (fctbutton != null && fctbutton.Function.bCreation);

                    // Disabled buttons are collected in disabledRibbonItems whenever a case disables one; case 53
                    // does not add to it.
                    if (!btnbase.Enabled)
                        disabledRibbonItems.Add(btnbase);

                    break;

                case 2:
                    // The row is dropped entirely, with no button and no registration, when
                    // Param.Contract is off.
                    if (!Param.Contract) break;
                    CreateRibbonButton(root, Row, true);

                    break;
                case 3:
                    if (!Param.bPhase) break;
                    // Cases 3, 13, 21, 30 and 37 add no button. They only register the row's
                    // function in CurrentUser.BradavanUserFunction, so the right exists for the user
                    // without a ribbon entry. Case 3 does so only when Param.bPhase is set.
                    var function = new Function_Form(Row);
                    CurrentUser.BradavanUserFunction.Add(function.Function);
                    break;
                case 4:
                    // Cases 4, 15, 23, 25, 29, 32 and 44 share this pattern. They pass one integer
                    // to the function, and they subscribe btnclick_Function_End so that ActionMenu
                    // runs when the function ends. The cast result is used without a null check,
                    // so these rows need CreateRibbonButton to put a Function_Form in the Tag.
                    var btnclick = CreateRibbonButton(root, Row, true).Tag as Function_Form;
                    btnclick.SetParameterFunction(new object[] { 0 });
                    btnclick.Function_End += btnclick_Function_End;
                    break;
                case 5:
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { 1, 12 });
                    break;
                case 6:
                    // This item is not created through CreateRibbonButton. Only its Click is
                    // wired, to btnConfigDataGrid_Click.
                    var rbSet = apo(root, Row);
                    rbSet.Click += btnConfigDataGrid_Click;
                    break;
                case 7:
                    ButtonItem ddItem = CreateRibbonButton(root, Row, true);

                    // The button is enabled when at least one of the three modules is present.
                    // With none of them, it gets an explanatory tooltip and joins
                    // disabledRibbonItems.
                    ddItem.Enabled =
                        (ModuleManager.Manager.HaveModule(Features.AnyNesting)
                         || ModuleManager.Manager.HaveModule(Features.ProductionManager)
                         || ModuleManager.Manager.HaveModule(Features.PNIImport));
                    if (!ddItem.Enabled) {
                        ddItem.Tooltip = "Vous pouvez importer une Nesting ou un projet";
                        disabledRibbonItems.Add(ddItem);
                    }

                    // This check runs after the module check and can only disable. A row value of
                    // 1 switches the button off even when a module enabled it. A DBNull or any
                    // other value leaves the module decision in place.
                    if (Row[SpFormRibbonDroit.NSTCADONLYWITHSTOCKACTIVE] != DBNull.Value && Convert.ToInt32(Row[SpFormRibbonDroit.NSTCADONLYWITHSTOCKACTIVE]) == 1)
                    {
                        ddItem.Enabled = false;
                        ddItem.Tooltip = "Fonctionnalité désactivée car l'interne / externe a été configuré";
                        disabledRibbonItems.Add(ddItem);
                    }

                    break;
                case 8:

                    // In a multi-company context the row is skipped before any button exists. Case
                    // 18 uses the same test.
                    if (CurrentCompany.Multi) break;
                    var ddItem1 = CreateRibbonButton(root, Row, true);
                    var function2 = (ddItem1.Tag as Function_Form);
                    ddItem1.Enabled = function2.Function.bCreation;
                    if (!ddItem1.Enabled)
                        disabledRibbonItems.Add(ddItem1);
                    break;
                case 9:
                    var btnException = CreateRibbonButton(root, Row, true);
                    if (ModuleManager.Manager.HaveModule(Features.PartManager))
                        btnException.Text = "Import EQ";

                    // This call runs after the Text may have been replaced, so it sees the button
                    // with the final label.
                    TraiteEvtFunctionSpec(btnException, 9);

                    break;


                case 10:
                    // && binds tighter than ||, so the test reads (Multi && product management
                    // valid for one company) || (!Multi && Param.GestionProduit). For example,
                    // with Multi false and GestionProduit true, the button is created whatever the
                    // factory call would return, and that call is never evaluated.
                    if (CurrentCompany.Multi && Param_Factory.IsBooleanParamValidForOneCompany(ParamConstantes.ProductManagement)
                        || (!CurrentCompany.Multi && Param.GestionProduit)) CreateRibbonButton(root, Row, true);
                    

                    break;
                case 11:
                    // The button exists only in technical debug mode.
                    if (Variables.IsModeDebugTech) CreateRibbonButton(root, Row, true);
                    break;
                case 12:
                    
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { ThisModule });
                    break;
                case 13:
                    // Unlike case 3, this registration is unconditional. Cases 21, 30 and 37
                    // behave the same way.
                    var function1 = new Function_Form(Row);
                    CurrentUser.BradavanUserFunction.Add(function1.Function);
                    break;
                case 14:
                    // The button is created when at least one of the five strictness flags is on.
                    // It is skipped only when all five are off.
                    if (!Param.ProfileStrict && !Param.MaterialStrict && !Param.TreatmentStrict && !Param.PaintingStrict && !Param.ProductStrict) break;
                    CreateRibbonButton(root, Row, true);
                    break;

                case 15:
                    var btnclick1 = CreateRibbonButton(root, Row, true).Tag as Function_Form;
                    btnclick1.SetParameterFunction(new object[] { 2 });
                    btnclick1.Function_End += btnclick_Function_End;
                    break;

                case 16:
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { 3 });
                    break;

                case 17:
                    // Also disabled on a missing creation right. The parameter 2 is set even when
                    // the button is disabled, and case 15 passes the same value.
                    if (!Param.Refresh3D) break;
                    var btnRefresh3d = CreateRibbonButton(root, Row, true);
                    var btnf3d = btnRefresh3d.Tag as Function_Form;
                    btnRefresh3d.Enabled = btnf3d.Function.bCreation;
                    if (!btnRefresh3d.Enabled)
                        disabledRibbonItems.Add(btnRefresh3d);
                    btnf3d.SetParameterFunction(new object[] { 2 });
                    break;
                case 18:
                    if (CurrentCompany.Multi) break;
                    var btnWebService = CreateRibbonButton(root, Row, true);
                    var btnWebServicef3d = btnWebService.Tag as Function_Form;
                    btnWebService.Enabled = btnWebServicef3d.Function.bCreation;
                    // Same rule as the other creation-right cases, written with an early break:
                    // only a disabled button is added to disabledRibbonItems.
                    if (btnWebService.Enabled)
                        break;
                    disabledRibbonItems.Add(btnWebService);
                    break;
                case 19:
                    var btnExcel = (CreateRibbonButton(root, Row, true).Tag as Function_Form);

                    // The parameter object is built through reflection. An instance is created
                    // from an assembly and type name and unwrapped, its factory method is invoked
                    // to produce the real object, and then its id is set to -1 and its user id to
                    // the current user's ID. Any failure in these reflective calls throws out of
                    // AddItemRibbonBar.
                    object parameter = Activator.CreateInstance("ParameterAssemblyName", "ParameterTypeName").Unwrap();
                    parameter = parameter.GetType().GetMethod("ParameterCreateMethod").Invoke(parameter, new object[0]);
                    parameter.GetType().GetProperty("ParameterIdProperty").SetValue(parameter, -1, null);
                    parameter.GetType().GetProperty("ParameterUserIdProperty").SetValue(parameter, CurrentUser.ID, null);

                    btnExcel.SetParameterFunction(new object[] { parameter });
                    break;
                case 20:
                    var btnDxf = CreateRibbonButton(root, Row, true);
                    var btnDxffctr = btnDxf.Tag as Function_Form;
                    btnDxf.Enabled = btnDxffctr.Function.bCreation;
                    if (!btnDxf.Enabled)
                        disabledRibbonItems.Add(btnDxf);
                    break;
                case 21:
                    var function2t = new Function_Form(Row);
                    CurrentUser.BradavanUserFunction.Add(function2t.Function);
                    break;
                case 22:
                    // Cases 22, 38, 39, 40 and 47 only create the button and hand it to
                    // TraiteEvtFunctionSpec with their own case number. That lets the method
                    // branch on which row produced the button.
                    var btnWafeModel = CreateRibbonButton(root, Row, true);
                    TraiteEvtFunctionSpec(btnWafeModel, 22);
                    break;
                case 23:
                    var btnclick2 = CreateRibbonButton(root, Row, true).Tag as Function_Form;
                    btnclick2.SetParameterFunction(new object[] { 6 });
                    btnclick2.Function_End += btnclick_Function_End;
                    break;
                case 24:
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { 7 });
                    break;
                case 25:
                    var btnclick3 = CreateRibbonButton(root, Row, true).Tag as Function_Form;
                    btnclick3.SetParameterFunction(new object[] { 8 });
                    btnclick3.Function_End += btnclick_Function_End;
                    break;
                case 26:
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { 9 });
                    break;
                case 27:
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { 10 });
                    break;
                case 28:
                    if (!ModuleManager.Manager.HaveModule(Features.ProductionManager)) break;
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { 11 });
                    break;
                case 29:
                    if (!ModuleManager.Manager.HaveModule(Features.ProductionFeedback)) break;
                    var btnclick4 = CreateRibbonButton(root, Row, true).Tag as Function_Form;
                    btnclick4.SetParameterFunction(new object[] { 13 });
                    btnclick4.Function_End += btnclick_Function_End;
                    break;
                case 30:
                    var function22 = new Function_Form(Row);
                    CurrentUser.BradavanUserFunction.Add(function22.Function);
                    break;
                case 31:
                    if (!Param.GestionNormeEN1090) break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 32:
                    var btnclick6 = CreateRibbonButton(root, Row, true).Tag as Function_Form;
                    btnclick6.SetParameterFunction(new object[] { 14 });
                    btnclick6.Function_End += btnclick_Function_End;
                    break;
                case 33:
                    var btn = CreateRibbonButton(root, Row, true);
                    // The Tag is cleared so that this button does not start a Function_Form on
                    // click. Its import is run through the ButtonImport held in the ButtonImport field, which raises
                    // RunLink.
                    btn.Tag = null;
                    // A new ButtonImport replaces whatever the field held before, so a second case
                    // 33 row would leave only the last button wired.
                    ButtonImport = new ButtonImport();
                    // The button is translated before ButtonImport is wired to it.
                    SetTradControlRecursifException(btn);

                    // CompanyId is taken when the row is processed, not when the import runs.
                    ButtonImport.CompanyId = CurrentCompany.ID;

                    ButtonImport.BtnImport = btn;
                    // RunLinkImport receives the link id chosen through ButtonImport in its event
                    // args.
                    ButtonImport.RunLink += new RunLinkEventHandler(RunLinkImport);

                    break;
                case 34:
                    // Cases 34, 35 and 42 gate on Manager.HaveAutorisation, while other cases use
                    // ModuleManager.Manager.HaveModule.
                    if (!Manager.HaveAutorisation(Features.AllSectionNesting))
                        break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 35:
                    if (!Manager.HaveAutorisation(Features.PlateNesting))
                        break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 36:
                    if (!Param.BundleStock)
                        break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 37:
                    var function3 = new Function_Form(Row);
                    CurrentUser.BradavanUserFunction.Add(function3.Function);
                    break;
                case 38:
                    var btnBarCheck = CreateRibbonButton(root, Row, true);
                    TraiteEvtFunctionSpec(btnBarCheck, 38);
                    break;
                case 39:
                    var btnBarLotImport = CreateRibbonButton(root, Row, true);
                    TraiteEvtFunctionSpec(btnBarLotImport, 39);
                    break;
                case 40:
                    var btnBarTestGeneration = CreateRibbonButton(root, Row, true);
                    TraiteEvtFunctionSpec(btnBarTestGeneration, 40);
                    break;
                case 41:
                    // The button appears only when MacroTelsazo is on, together with either
                    // MacroMilling, or MacroRobot with oxy or plasma and without MacroFenlavan.
                    if (!Param.MacroTelsazo
                        || ((!Param.MacroRobot || Param.MacroFenlavan || (!Param.MacroOxy && !Param.MacroPlasma)) && !Param.MacroMilling)) break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 42:
                    if (!Manager.HaveAutorisation(Features.ProductionFeedback))
                        break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 43:
                    // The whole row is handed to CheckPlateNestingConnection, which decides on its
                    // own what appears under root.
                    CheckPlateNestingConnection(root, Row);
                    break;
                case 44:
                    if (!ModuleManager.Manager.HaveModule(Features.ProductionFeedback)) break;
                    var btnclick5 = CreateRibbonButton(root, Row, true).Tag as Function_Form;
                    btnclick5.SetParameterFunction(new object[] { 15 });
                    btnclick5.Function_End += btnclick_Function_End;
                    break;
                case 45:
                    if (!Param.PackageManagement)
                        break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 46:
                    if (!Param.BlueprintManagement)
                        break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 47:
                    var btnBarExportAll = CreateRibbonButton(root, Row, true);
                    TraiteEvtFunctionSpec(btnBarExportAll, 47);
                    break;
                case 48:
                    if (!ModuleManager.Manager.HaveModule(Features.Palletization))
                        break;
                    CreateRibbonButton(root, Row, true);
                    break;
                case 49:
                    if (!Param.SubContracting) break;
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { Param.SubContracting });
                    break;
                case 50:
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { 19 });
                    break;
                case 51:
                    if (!Param.NstScrapOptionsManagement) break;
                    ((CreateRibbonButton(root, Row, true).Tag as Function_Form)).SetParameterFunction(new object[] { true });
                    break;
                case 53:
                    ButtonItem btnApi = null;
                    btnApi = CreateRibbonButton(root, Row, true);
                    // Only a button that CreateRibbonButton left enabled is narrowed further. When
                    // the company lacks stock management, the button is disabled and given a
                    // tooltip. When it was already disabled, its state and tooltip are left as
                    // they are.
                    if (btnApi.Enabled)
                    {
                        btnApi.Enabled = CurrentCompany.StockManagement;
                        if(!btnApi.Enabled)
                        btnApi.Tooltip = "L'API Stock est réservée aux sociétés en gestion de stock";
                     }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Looks up the link by the id in the event args and takes the first result. It builds a
        /// LinkImportManager from it and runs the import with the form import and DLL file
        /// initializers. Any exception, including a failed lookup, is shown in a message box and
        /// not rethrown, so the ribbon stays usable.
        /// </summary>
        private void RunLinkImport(object sender, RunLinkEventArgs e)
        {
            try
            {
                var linkD = Link_Factory.GetById(e.LinkId, null).GetFirst();
                var importManager = new LinkImportManager(linkD);
                importManager.RunImport(null, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        protected void BtnItemClick(object sender, EventArgs e)
        {
            // Clicks from anything other than a ButtonItem, and buttons whose Tag holds no
            // Function_Form, such as the case 33 button, do nothing here.
            var btn = sender as ButtonItem;
            if (btn != null)
            {
                var fct = btn.Tag as Function_Form;
                if (fct != null)
                {
                    // The function with this exact name first runs a diagnostic backend call with
                    // the Supervision role. GetLocalParams serves as the rights probe.
                    if (fct.Function.Name == "Test droits diag")
                    {
                        try
                        {
                            var rightTester = new BackendApiCallerDiagnostic(null, ContributorRole.Supervision);
                            rightTester.GetLocalParams();
                        }
                        catch (Exception)
                        {
                            // Any exception from the probe is treated as invalid rights. A
                            // translated warning is shown and the method returns before the
                            // function form is started.
                            ElnoRa.MessageBox.Show(Traduction.TradWord("Droits Diag non valides"), Traduction.TradWord("Attention"));
                            return;
                        }

                    }
                    // Every other tagged function, and the diagnostic one after a successful
                    // probe, is started with a null second argument.
                    StartFunctionForm(fct, null);
                }
            }
        }
        private void btnConfigDataGrid_Click(object d, EventArgs e)
        {
            // Wired only by case 6, and opens the configuration of FicheDebit.
            FicheDebit.ShowConfig();

        }

        private void btnclick_Function_End(object d, EventArgs e)
        {
            // Shared by every case that subscribes to Function_End, so ActionMenu runs after each
            // of those functions finishes.
            ActionMenu();
        }



    }
}
