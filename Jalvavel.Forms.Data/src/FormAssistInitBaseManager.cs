/*
 * Runs the first-time setup wizard for a new base: it collects the company, user and base folder,
 * the parameter check boxes, the material and profile script trees and six generic profile
 * prefixes, then writes them all to the database in one transaction. The constructor builds the
 * generic profile definitions and fills the trees, Initialize binds check boxes and the unit
 * picker to parameter rows, and the handlers keep error providers current as fields are validated.
 * Finish re-runs the prefix checks and then, in order, starts the base, runs the material and
 * profile scripts, adds the generic profile rows and stores their ids in parameters. It then
 * copies the default Init folder into the base folder.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data.FileData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Directory = System.IO.Directory;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Data
{
    public class FormAssistInitBaseManager : SpFormManager<FormAssistInitBase>
    {
        /// <summary>
        /// Holds the errors for the company, user and base folder fields; IsBaseValid and Finish
        /// both read its HasError.
        /// </summary>
        private ElnoRa.ErrorProvider profileBaseErrorProvider;
        /// <summary>
        /// Holds the errors for the six generic profile prefix boxes, set by CheckGussets.
        /// </summary>
        private ElnoRa.ErrorProvider profileGussetsErrorProvider;
        /// <summary>
        /// Loaded once in the constructor; the check box bindings and SaveProfileRowparameter edit
        /// its rows in place, and Finish saves it inside the transaction.
        /// </summary>
        private Param_Table paramTable;
        /// <summary>
        /// Used to look for existing profiles with a similar prefix and to receive the new generic
        /// rows; it is reloaded after a failed Finish so rows from the rolled-back attempt are
        /// gone.
        /// </summary>
        private Profile_Table profileTable;
        /// <summary>
        /// One entry per prefix text box; CheckGussets, Finish and the row cleanup all walk this
        /// list.
        /// </summary>
        private List<GenericProfile> GenericProfiles;

        public FormAssistInitBaseManager()
        {
            this.GenericProfiles = new List<GenericProfile>();
            // The wizard starts in French and loads the translation dictionary before Trad, so
            // every translated title and node text can be resolved.
            ValvoNia.Base.Variables.Langue = Langue.FRANCAIS;
            SP_Fonction_Form.ChargeDictionnaireTrad();
            this.Trad();
            // Each generic profile ties a category, the name of the parameter that will receive
            // the new row's PRF_ID, and the text box holding its prefix; AddDim gives the
            // dimension values written into the row.
            GenericProfile flats = new GenericProfile(Profile_Category.Flat, "FlatsProfile", this.form.sptbFlatsPrefix);
            flats.AddDim(ProfileDim.H, 1);
            flats.AddDim(ProfileDim.E, 2);
            this.GenericProfiles.Add(flats);
            // The gusset profiles fix their own unit, so ConvertDim turns the imperial gusset
            // thickness 1 into 25.4 and leaves the metric one at 1; the other profiles follow the
            // unit chosen in the wizard.
            GenericProfile gussetImperial = new GenericProfile(Profile_Category.GUSSET, "GussetImperialProfile", this.form.sptbGussetPrefixImperial, Unite.Imperial);
            gussetImperial.AddDim(ProfileDim.E, 1);
            this.GenericProfiles.Add(gussetImperial);
            GenericProfile gussetMetric = new GenericProfile(Profile_Category.GUSSET, "GussetMetricProfile", this.form.sptbGussetPrefixMetric, Unite.Metric);
            gussetMetric.AddDim(ProfileDim.E, 1);
            this.GenericProfiles.Add(gussetMetric);
            // The square tube uses H = B = 1 and the rectangular tube H = 1, B = 2, so the two
            // tube entries share a category but produce rows of different shape.
            GenericProfile squareTube = new GenericProfile(Profile_Category.RectangularTubes, "SquareTubeProfile", this.form.sptbSquareTubePrefix);
            squareTube.AddDim(ProfileDim.H, 1);
            squareTube.AddDim(ProfileDim.B, 1);
            squareTube.AddDim(ProfileDim.E, 2);
            this.GenericProfiles.Add(squareTube);
            GenericProfile rectangularTube = new GenericProfile(Profile_Category.RectangularTubes, "RectangularTubeProfile", this.form.sptbRectangularTubePrefix);
            rectangularTube.AddDim(ProfileDim.H, 1);
            rectangularTube.AddDim(ProfileDim.B, 2);
            rectangularTube.AddDim(ProfileDim.E, 3);
            this.GenericProfiles.Add(rectangularTube);
            GenericProfile roundTube = new GenericProfile(Profile_Category.RoundTube, "RoundTubeProfile", this.form.sptbRoundTubePrefix);
            roundTube.AddDim(ProfileDim.H, 1);
            roundTube.AddDim(ProfileDim.E, 2);
            this.GenericProfiles.Add(roundTube);
            // Marking the folder mandatory lets the text box flag itself, which IsBaseValid reads
            // through HasError alongside the error provider.
            this.form.ptbBaseFolder.MandatoryField = true;
            this.profileBaseErrorProvider = new ElnoRa.ErrorProvider();
            this.profileGussetsErrorProvider = new ElnoRa.ErrorProvider();
            this.paramTable = Param_Factory.GetAll();
            this.profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll((ConnectionFlavorBase) null);
            WizardTreeHelper.LoadWizardConfig<MaterialFileConfigItem>(this.form.tvMaterial, "MaterialWizardConfig", (string) null);
            // The profile configuration is read once and shared by the profile tree and the
            // category tree, so both show the same entries.
            IFileConfigList<ProfileFileConfigItem> profileConfig = WizardTreeHelper.ReadConfigFile<ProfileFileConfigItem>("ProfileWizardConfig");
            WizardTreeHelper.LoadWizardConfig<ProfileFileConfigItem>(this.form.tvProfile, profileConfig, (string) null);
            WizardTreeHelper.LoadProfileCategories(this.form.tvCategory, profileConfig);
            // Runs after both trees are filled so the profile nodes match the initial category
            // check states.
            WizardTreeHelper.UpdateProfileNodeForCategoryTree(this.form.tvProfile, this.form.tvCategory);
            // Syncs the machining check boxes with the initial Macro_telsazo state before any
            // CheckedChanged event is attached.
            this.UpdateMacroTelsazoUi();
        }

        /// <summary>
        /// Every subscription here is undone in UnhandleEvents; the language combo is subscribed
        /// separately in Initialize.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.tvMaterial.AfterCheck += this.TreeNode_AfterCheck;
            // Checking a category shows or hides the related profile nodes, whereas the material
            // and profile trees share one handler that cascades check states.
            this.form.tvCategory.AfterCheck += this.TvCategory_AfterCheck;
            ((System.Windows.Forms.Control) this.form.wInitBaseWizard.CancelButtonControl).Click += this.CancelButton_Click;
            ((System.Windows.Forms.Control) this.form.wInitBaseWizard.FinishButtonControl).Click += this.FinishButton_Click;
            this.form.scupUnit.UnitChanged += this.SpUnit1_UnitChanged;
            this.form.chkMacroTelsazo.CheckedChanged += this.ChkMacroTelsazo_CheckedChanged;
            this.form.wInitBaseWizard.WizardPageChanging += this.WInitBaseWizard_WizardPageChanging;
            ((System.Windows.Forms.Control) this.form.ptbBaseFolder).Validated += this.Sp_TextBox_Validated;
            ((System.Windows.Forms.Control) this.form.sptbCompany).Validated += this.Sp_TextBox_Validated;
            ((System.Windows.Forms.Control) this.form.sptbUser).Validated += this.Sp_TextBox_Validated;
            this.form.tvProfile.AfterCheck += this.TreeNode_AfterCheck;
            ((System.Windows.Forms.Control) this.form.sptbSquareTubePrefix).Validated += this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbRectangularTubePrefix).Validated += this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbRoundTubePrefix).Validated += this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbFlatsPrefix).Validated += this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbGussetPrefixImperial).Validated += this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbGussetPrefixMetric).Validated += this.ProfilePrefix_Validated;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // This is the only unsubscription with no matching line in HandleEvents, because the
            // handler is attached in Initialize.
            this.form.cbLangue.SelectedIndexChanged -= this.cbLangue_SelectedIndexChanged;
            this.form.tvMaterial.AfterCheck -= this.TreeNode_AfterCheck;
            this.form.tvCategory.AfterCheck -= this.TvCategory_AfterCheck;
            ((System.Windows.Forms.Control) this.form.wInitBaseWizard.CancelButtonControl).Click -= this.CancelButton_Click;
            ((System.Windows.Forms.Control) this.form.wInitBaseWizard.FinishButtonControl).Click -= this.FinishButton_Click;
            this.form.scupUnit.UnitChanged -= this.SpUnit1_UnitChanged;
            this.form.chkMacroTelsazo.CheckedChanged -= this.ChkMacroTelsazo_CheckedChanged;
            this.form.wInitBaseWizard.WizardPageChanging -= this.WInitBaseWizard_WizardPageChanging;
            ((System.Windows.Forms.Control) this.form.ptbBaseFolder).Validated -= this.Sp_TextBox_Validated;
            ((System.Windows.Forms.Control) this.form.sptbCompany).Validated -= this.Sp_TextBox_Validated;
            ((System.Windows.Forms.Control) this.form.sptbUser).Validated -= this.Sp_TextBox_Validated;
            this.form.tvProfile.AfterCheck -= this.TreeNode_AfterCheck;
            ((System.Windows.Forms.Control) this.form.sptbSquareTubePrefix).Validated -= this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbRectangularTubePrefix).Validated -= this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbRoundTubePrefix).Validated -= this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbFlatsPrefix).Validated -= this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbGussetPrefixImperial).Validated -= this.ProfilePrefix_Validated;
            ((System.Windows.Forms.Control) this.form.sptbGussetPrefixMetric).Validated -= this.ProfilePrefix_Validated;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Outside debug mode the combo lists only the visible languages.
            this.form.cbLangue.DataSource = !ValvoNia.Base.Variables.IsModeDebug ? (object) LanguageCollection.GetAllVisible() : (object) LanguageCollection.GetAll();
            // The selected style is a copy, so changes on this tree's style leave the shared
            // PropertyElementStyle as it is.
            DevComponents.DotNetBar.ElementStyle propertyElementStyle = ValvoNia.UI.Variables.PropertyElementStyle.Copy();
            this.form.tvParameters.Styles.Add(propertyElementStyle);
            this.form.tvParameters.NodeStyleSelected = propertyElementStyle;
            // Prefixes, user and company are limited to 31 characters and the base folder path to
            // 200.
            this.form.sptbRoundTubePrefix.MaxLength = 31;
            this.form.sptbSquareTubePrefix.MaxLength = 31;
            this.form.sptbRectangularTubePrefix.MaxLength = 31;
            this.form.sptbFlatsPrefix.MaxLength = 31;
            this.form.sptbGussetPrefixMetric.MaxLength = 31;
            this.form.sptbGussetPrefixImperial.MaxLength = 31;
            this.form.sptbUser.MaxLength = 31;
            this.form.sptbCompany.MaxLength = 31;
            this.form.ptbBaseFolder.MaxLength = 200;
            // The handler is attached before SelectedValue is set, so picking language value 1
            // runs it when the selection changes and applies that language and culture.
            this.form.cbLangue.SelectedIndexChanged += this.cbLangue_SelectedIndexChanged;
            this.form.cbLangue.SelectedValue = (object) 1;
            this.form.scupUnit.SP_Type = MeasurementType.Auto;
            // Each parameter is looked up by its PRM_NAM; when no row has that name the control
            // stays unbound and its value is never saved.
            NormeLin.View<Param_Row> view = this.paramTable.GetView(string.Format("PRM_NAM='{0}'", (object) StringFunctions.StringToRowFilter("Unite")), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending);
            if (view.Count > 0)
                this.form.scupUnit.DataBindings.Add(new Binding("SP_Unite", (object) view[0], "PRM_N", true, DataSourceUpdateMode.OnPropertyChanged));
            view = this.paramTable.GetView(string.Format("PRM_NAM='{0}'", (object) StringFunctions.StringToRowFilter("DefaultUnit")), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending);
            if (view.Count > 0)
                this.form.chkDefaultUnit.DataBindings.Add(new Binding("Checked", (object) view[0], "PRM_N", true, DataSourceUpdateMode.OnPropertyChanged));
            view = this.paramTable.GetView(string.Format("PRM_NAM='{0}'", (object) StringFunctions.StringToRowFilter("Macro_telsazo")), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending);
            if (view.Count > 0)
                this.form.chkMacroTelsazo.DataBindings.Add(new Binding("Checked", (object) view[0], "PRM_N", true, DataSourceUpdateMode.OnPropertyChanged));
            view = this.paramTable.GetView(string.Format("PRM_NAM='{0}'", (object) StringFunctions.StringToRowFilter("Oxycutting")), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending);
            if (view.Count > 0)
                this.form.chkOxycutting.DataBindings.Add(new Binding("Checked", (object) view[0], "PRM_N", true, DataSourceUpdateMode.OnPropertyChanged));
            view = this.paramTable.GetView(string.Format("PRM_NAM='{0}'", (object) StringFunctions.StringToRowFilter("Plasma")), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending);
            if (view.Count > 0)
                this.form.chkPlasma.DataBindings.Add(new Binding("Checked", (object) view[0], "PRM_N", true, DataSourceUpdateMode.OnPropertyChanged));
            view = this.paramTable.GetView(string.Format("PRM_NAM='{0}'", (object) StringFunctions.StringToRowFilter("Milling")), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending);
            if (view.Count > 0)
                this.form.chkMilling.DataBindings.Add(new Binding("Checked", (object) view[0], "PRM_N", true, DataSourceUpdateMode.OnPropertyChanged));
            // Both providers start the wizard with no errors shown.
            this.profileBaseErrorProvider.ClearError();
            this.profileGussetsErrorProvider.ClearError();
        }

        /// <summary>
        /// The providers are set to null after disposal, so a second Dispose call skips them.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (this.profileBaseErrorProvider != null)
            {
                this.profileBaseErrorProvider.Dispose();
                this.profileBaseErrorProvider = null;
            }
            if (this.profileGussetsErrorProvider != null)
            {
                this.profileGussetsErrorProvider.Dispose();
                this.profileGussetsErrorProvider = null;
            }
        }

        protected override void Trad()
        {
            base.Trad();
            // The measurement type is set again here because Trad can run after Initialize, for
            // example after a language change.
            this.form.scupUnit.SP_Type = MeasurementType.Auto;
            this.form.wpInitBase.PageTitle = Traduction.TradWord("InitBase_Title");
            this.form.wpParameters.PageTitle = Traduction.TradWord("Parameters_Title");
            this.form.wpMaterial.PageTitle = Traduction.TradWord("Material_Title");
            this.form.wpProfile.PageTitle = Traduction.TradWord("Profile_Title");
            // Parameter, material and profile tree texts are translated through WizardTreeHelper,
            // which keeps the page titles and node captions in the current language.
            WizardTreeHelper.TradParameters(this.form.tvParameters);
            WizardTreeHelper.TradWizardConfig(this.form.tvMaterial);
            WizardTreeHelper.TradWizardConfig(this.form.tvProfile);
        }

        private void cbLangue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue holds the language's integer value, which is cast to the Langue enum;
            // the application culture then follows the chosen language.
            ValvoNia.Base.Variables.Langue = (Langue) (int) this.form.cbLangue.SelectedValue;
            System.Windows.Forms.Application.CurrentCulture = ValvoNia.Base.Variables.Culture;
        }

        private void Sp_TextBox_Validated(object sender, EventArgs e) => this.CheckBase(sender);

        private void ProfilePrefix_Validated(object sender, EventArgs e) => this.CheckGussets(sender);

        /// <summary>
        /// Finish validates everything once more and writes the whole base in one transaction; on
        /// success the dialog closes with OK, and on a database failure it stays open so the user
        /// can retry.
        /// </summary>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.wInitBaseWizard.FinishButtonControl);
            // Passing null rechecks every prefix, because a profile table change or an unvisited
            // box could leave a stale result.
            this.CheckGussets(null);
            if (!this.IsProfilesValid())
                return;
            // Validate also runs the validation of the focused control before any writing starts.
            if (!this.profileBaseErrorProvider.HasError && (!this.profileGussetsErrorProvider.HasError && this.form.Validate()))
            {
                try
                {
                    ConnectionFlavorBase connection = ConnexionManager.Default;
                    // Every database step below runs inside this transaction, so a failure in any
                    // of them leaves nothing committed.
                    using (DbTransactionManager transactionManager = new DbTransactionManager(new ConnectionFlavorBase[1]
                    {
            connection
                    }))
                    {
                        // The current language number is passed as context information to the
                        // connection before the base is created.
                        connection.SetContextInfo((int)ValvoNia.Base.Variables.Langue);
                        // StartInitBase receives the trimmed company, user and folder and returns
                        // the new base id, which both script runs take as their two id arguments.
                        int baseId = connection.StartInitBase(this.form.sptbCompany.Text.Trim(), this.form.sptbUser.Text.Trim(), this.form.ptbBaseFolder.Text.Trim());
                        WizardTreeHelper.ExecuteScript(this.form.tvMaterial, baseId, baseId, connection);
                        // Material codes are added after the material scripts and before the
                        // profile scripts, matching the order the trees are applied in.
                        Material_Cod_Mat_Factory.AddAllMaterialCodeForMaterial(connection);
                        WizardTreeHelper.ExecuteScript(this.form.tvProfile, baseId, baseId, connection);
                        foreach (GenericProfile profile in this.GenericProfiles)
                        {
                            // A generic profile gets a row only when its prefix box is not empty.
                            if (!string.IsNullOrEmpty(profile.TextBox.Text))
                                profile.AddRow(this.profileTable);
                        }
                        // The profile table is saved before the parameters are filled, so
                        // SaveProfileRowparameter reads each PRF_ID only after the save.
                        NormeLin.Base.Profile.Profile_Factory.Save(this.profileTable);
                        foreach (GenericProfile profile in this.GenericProfiles)
                        {
                            // Profiles skipped above have no row and leave their parameter as it
                            // was.
                            if (profile.Row != null)
                                this.SaveProfileRowparameter(profile.Row, profile.ParamName);
                        }
                        Param_Factory.Save(this.paramTable);
                        transactionManager.Commit();
                    }
                    try
                    {
                        // The default Init content is copied only when the base folder is not the
                        // executable's own Init folder; comparing against that path avoids copying
                        // a folder into itself.
                        if (StringFunctions.AddSlashToDirectory(ValvoNia.Base.Variables.ExecutableFolder) + "Init\\" != this.form.ptbBaseFolder.Text.Trim())
                        {
                            this.CopyDirectory(new DirectoryInfo(StringFunctions.AddSlashToDirectory(ValvoNia.Base.Variables.ExecutableFolder) + "Init\\Default\\"), new DirectoryInfo(this.form.ptbBaseFolder.Text.Trim()));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A copy failure is only reported: the database part is already committed,
                        // so the finally block still closes the dialog with OK.
                        ElnoRa.MessageBox.Show(ex);
                    }
                    finally
                    {
                        this.form.DialogResult = DialogResult.OK;
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                    // The transaction was rolled back, so the generic rows are dropped and the
                    // profile table is reloaded before the next attempt.
                    foreach (GenericProfile profile in this.GenericProfiles)
                        profile.ClearRow();
                    this.profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll((ConnectionFlavorBase) null);
                }
            }
            else
                this.form.wInitBaseWizard.FinishButtonControl.Enabled = false;
        }

        /// <summary>
        /// Guards the move away from the base information page: the page change is cancelled while
        /// company, user or folder has an error.
        /// </summary>
        private void WInitBaseWizard_WizardPageChanging(
          object sender,
          WizardCancelPageChangeEventArgs e)
        {
            ValvoNia.Base.Log.WriteLine(LogEventType.Debug, "In 'method': WInitBaseWizard_WizardPageChanging", Array.Empty<object>());
            // Only leaving wpInitBase triggers the check; moves between later pages pass freely.
            if (e.OldPage != this.form.wpInitBase)
                return;
            // Null makes CheckBase verify all three fields, so a page never visited still gets its
            // errors set.
            this.CheckBase(null);
            if (!this.IsBaseValid())
                e.Cancel = true;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.wInitBaseWizard.CancelButtonControl);
            this.form.DialogResult = DialogResult.Cancel;
        }

        private void SpUnit1_UnitChanged(object sender, EventArgs e)
        {
            ValvoNia.Base.Log.WriteLine(LogEventType.Debug, "In 'method': SpUnit1_UnitChanged", Array.Empty<object>());
            // Updates the global unit that FillProfileRow and ConvertDim read for generic profiles
            // without a fixed unit, so switching to imperial makes a flat E of 2 become 50.8.
            ValvoNia.Base.Param.Unite = this.form.scupUnit.SP_Unite;
        }

        private void ChkMacroTelsazo_CheckedChanged(object sender, EventArgs e) => this.UpdateMacroTelsazoUi();

        /// <summary>
        /// Changes made by code are ignored so that updating the profile tree cannot re-enter this
        /// handler.
        /// </summary>
        private void TvCategory_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            if (e.Action == eTreeAction.Code)
                return;
            WizardTreeHelper.UpdateProfileNodeForCategoryNode(this.form.tvProfile, e.Cell.Parent);
        }

        /// <summary>
        /// Cascades user checks between parent and child nodes; changes made by code return at
        /// once, which stops the loop below from firing this handler again for every child.
        /// </summary>
        private void TreeNode_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            if (e.Action == eTreeAction.Code)
                return;
            // e.Cell.Parent is the checked node; when it has a parent of its own it is a child,
            // and its parent's check state is recomputed from its siblings.
            if (e.Cell.Parent.Parent != null)
            {
                WizardTreeHelper.UpdateCheckedNode(e.Cell.Parent.Parent);
            }
            else
            {
                // A top-level node in the indeterminate state has no single state to pass down, so
                // its children keep theirs.
                if (e.Cell.Parent.CheckState == CheckState.Indeterminate)
                    return;
                foreach (Node node in e.Cell.Parent.Nodes)
                {
                    // Hidden children keep their state, so only the entries the user can see
                    // follow the parent.
                    if (node.Visible)
                        node.CheckState = e.Cell.Parent.CheckState;
                }
            }
        }

        /// <summary>
        /// Stores a new profile's PRF_ID in the parameter named for it; when no parameter row has
        /// that name nothing is stored.
        /// </summary>
        private void SaveProfileRowparameter(Profile_Row row, string parameter)
        {
            NormeLin.View<Param_Row> view = this.paramTable.GetView(string.Format("PRM_NAM='{0}'", (object)StringFunctions.StringToRowFilter(parameter)), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending);
            if (view.Count <= 0)
                return;
            view[0].PRM_N = row.PRF_ID;
        }

        /// <summary>
        /// True only when the base error provider is clear and the folder box reports no error of
        /// its own.
        /// </summary>
        private bool IsBaseValid()
        {
            ValvoNia.Base.Log.WriteLine(LogEventType.Debug, "In 'method': IsBaseValid", Array.Empty<object>());
            return !this.profileBaseErrorProvider.HasError && !this.form.ptbBaseFolder.HasError();
        }

        /// <summary>
        /// Reads the state CheckGussets left; callers run CheckGussets first so the result is
        /// current.
        /// </summary>
        private bool IsProfilesValid()
        {
            ValvoNia.Base.Log.WriteLine(LogEventType.Debug, "In 'method': IsProfilesValid", Array.Empty<object>());
            return !this.profileGussetsErrorProvider.HasError;
        }

        /// <summary>
        /// Copies the source tree into the target recursively, overwriting files of the same name.
        /// The target is created first, so a missing source still leaves an empty target folder.
        /// </summary>
        private void CopyDirectory(DirectoryInfo source, DirectoryInfo target)
        {
            if (!Directory.Exists(target.FullName))
                Directory.CreateDirectory(target.FullName);
            if (!Directory.Exists(source.FullName))
                return;
            foreach (FileInfo file in source.GetFiles())
                file.CopyTo(Path.Combine(target.ToString(), file.Name), true);
            foreach (DirectoryInfo directory in source.GetDirectories())
            {
                // CreateSubdirectory returns the existing folder when it is already there, so
                // copying over a previous copy merges into it.
                DirectoryInfo target1 = target.CreateSubdirectory(directory.Name);
                this.CopyDirectory(directory, target1);
            }
        }

        /// <summary>
        /// Sets or clears the required-field error on company, user and base folder. A null sender
        /// checks all three; a control as sender checks only that control.
        /// </summary>
        private void CheckBase(object sender)
        {
            if (sender == null || sender == this.form.sptbCompany)
            {
                if (string.IsNullOrEmpty(this.form.sptbCompany.Text))
                    this.profileBaseErrorProvider.SetError((Control)this.form.sptbCompany, Traduction.TradWord("Chps_Obligatoire"));
                else
                    this.profileBaseErrorProvider.SetError((Control)this.form.sptbCompany, string.Empty);
            }
            if (sender == null || sender == this.form.sptbUser)
            {
                // The user is valid only if it is non-empty and passes Tools.IsUserSelbeRel. Any
                // other value is flagged as a required field.
                if (!string.IsNullOrEmpty(this.form.sptbUser.Text) && ValvoNia.Single.Tools.IsUserSelbeRel(this.form.sptbUser.Text.Trim()))
                    this.profileBaseErrorProvider.SetError((Control)this.form.sptbUser, string.Empty);
                else
                    this.profileBaseErrorProvider.SetError((Control)this.form.sptbUser, Traduction.TradWord("Chps_Obligatoire"));
            }
            // Any other sender stops here, so the folder is checked only for a null sender or the
            // folder box itself.
            if (sender != null && sender != this.form.ptbBaseFolder)
                return;
            if (string.IsNullOrEmpty(this.form.ptbBaseFolder.Text))
                this.profileBaseErrorProvider.SetError((Control)this.form.ptbBaseFolder, Traduction.TradWord("Chps_Obligatoire"));
            else
                this.profileBaseErrorProvider.SetError((Control)this.form.ptbBaseFolder, string.Empty);
        }

        /// <summary>
        /// Flags each prefix box that contains an underscore or matches an existing profile, and
        /// clears the error otherwise. A null sender checks every box; otherwise only the box that
        /// raised the event is checked.
        /// </summary>
        private void CheckGussets(object sender)
        {
            using (List<GenericProfile>.Enumerator enumerator = this.GenericProfiles.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GenericProfile current = enumerator.Current;
                    if (sender != null && sender != (object)current.TextBox)
                        continue;
                    // Empty prefixes are skipped here, as Finish adds no row for them.
                    if (string.IsNullOrEmpty(current.TextBox.Text))
                        continue;
                    // An underscore anywhere in the prefix is rejected first, before the table is
                    // searched.
                    if (current.TextBox.Text.Contains("_"))
                        this.profileGussetsErrorProvider.SetError((Control)current.TextBox, Traduction.TradWord("Invalid_prefix"));
                    else if (this.profileTable.GetView(string.Format("PRF_CAB LIKE '%{0}_'", (object)StringFunctions.StringToRowFilter(current.TextBox.Text + "_")), sortFilterDirection: System.ComponentModel.ListSortDirection.Ascending).Count > 0)
                        this.profileGussetsErrorProvider.SetError((Control)current.TextBox, Traduction.TradWord("Similar_prefix"));
                    else
                        this.profileGussetsErrorProvider.SetError((Control)current.TextBox, string.Empty);
                }
            }
        }

        /// <summary>
        /// Oxycutting, plasma and milling can only be edited while Macro_telsazo is checked. Their
        /// bound values are kept when they are disabled.
        /// </summary>
        private void UpdateMacroTelsazoUi()
        {
            this.form.chkOxycutting.Enabled = this.form.chkMacroTelsazo.Checked;
            this.form.chkPlasma.Enabled = this.form.chkMacroTelsazo.Checked;
            this.form.chkMilling.Enabled = this.form.chkMacroTelsazo.Checked;
        }

        /// <summary>
        /// Describes one generic profile to create at Finish: its category, the parameter to
        /// update, the prefix box, an optional fixed unit and its dimension values, plus the row
        /// created from them.
        /// </summary>
        private class GenericProfile
        {
            private SPTextBox m_TextBox;
            /// <summary>
            /// Null means the row takes the current global unit when it is filled.
            /// </summary>
            private Unite? m_Unit;
            private string m_ParamName;
            /// <summary>
            /// Set by AddRow and cleared by ClearRow; Finish reads it to decide which parameters to
            /// update.
            /// </summary>
            private Profile_Row m_Row;
            private Profile_Category m_Category = Profile_Category.Null;
            /// <summary>
            /// Pairs of dimension and value, applied in the order they were added after every
            /// dimension of the category has been set to 0.
            /// </summary>
            private List<Tuple<ProfileDim, int>> m_DimList = new List<Tuple<ProfileDim, int>>();

            public SPTextBox TextBox => this.m_TextBox;

            public Profile_Row Row => this.m_Row;

            public string ParamName => this.m_ParamName;

            public GenericProfile(
              Profile_Category category,
              string paramName,
              SPTextBox textBox,
              Unite? unit = null)
            {
                // Null is the only category rejected here; the category also decides which
                // dimension fields FillProfileRow resets.
                if (category == Profile_Category.Null)
                    throw new ArgumentNullException("Category");
                if (string.IsNullOrWhiteSpace(paramName))
                    throw new ArgumentNullException("Category");
                if (textBox == null)
                    throw new ArgumentNullException(nameof(textBox));
                this.m_ParamName = paramName;
                this.m_TextBox = textBox;
                this.m_Category = category;
                this.m_Unit = unit;
            }

            /// <summary>
            /// Builds the row from the prefix and the listed dimensions and adds it to the table.
            /// It may run only once until ClearRow, which is why Finish clears every row after a
            /// failed attempt.
            /// </summary>
            public void AddRow(Profile_Table profileTable)
            {
                if (this.m_Row != null)
                    throw new InvalidOperationException();
                if (profileTable == null)
                    throw new ArgumentNullException(nameof(profileTable));
                // The row is created against the table's schema but joins the table only at
                // NewRow, after all its fields are set.
                this.m_Row = new Profile_Row(profileTable.GetTable());
                FillProfileRow(this.m_Row, this.m_Category, this.m_TextBox.Text, this.m_Unit);
                foreach (Tuple<ProfileDim, int> keyValuePair in this.m_DimList)
                    this.m_Row[Profile_Factory.GetFieldNameForDim(keyValuePair.Item1)] = ConvertDim(this.m_Row, keyValuePair.Item2);
                // The weight is computed after all dimensions are set, since it depends on them.
                Profile_Row.ComputeProfileWeight(this.m_Row);
                profileTable.NewRow(this.m_Row);
            }

            public void AddDim(ProfileDim dim, int value) => this.m_DimList.Add(new Tuple<ProfileDim, int>(dim, value));

            public void ClearRow() => this.m_Row = null;

            /// <summary>
            /// Sets name, category, visibility and unit and zeroes every dimension of the category.
            /// The name is the given text with "x1" appended, so prefix "FL" gives "FLx1".
            /// </summary>
            private static void FillProfileRow(
              Profile_Row row,
              Profile_Category category,
              string m_ParamName,
              Unite? unite = null)
            {
                row.PRF_NAM = (object)(m_ParamName + "x1");
                row.PRF_CAT = (object)category;
                row.PRF_VIS = (object)1;
                // A fixed unit is used unless it is absent or casts to -1; otherwise the global
                // unit in effect at Finish is stored.
                if (unite.HasValue && (int)unite.Value != -1)
                    row.PRF_UNI = (object)(int)unite.Value;
                else
                    row.PRF_UNI = (object)(int)ValvoNia.Base.Param.Unite;
                // Zeroing every dimension the category defines leaves no field empty for those the
                // dimension list does not set.
                foreach (ProfileDimDescription dim in (System.Collections.ObjectModel.Collection<ProfileDimDescription>)ProfileHelper.GetDimList(category))
                {
                    row[Profile_Factory.GetFieldNameForDim(dim.Dim)] = (object)0;
                }
            }

            /// <summary>
            /// Turns a whole-number dimension into the row's stored value: imperial rows multiply
            /// by 25.4, all others keep the value, so 3 becomes 76.2 or 3.0.
            /// </summary>
            private static double ConvertDim(Profile_Row prof, int value)
            {
                if (prof == null)
                    throw new ArgumentNullException(nameof(prof));
                double num = 1.0;
                // PRF_UNI is read back from the row, and the global unit is the fallback passed to
                // ToEnumType.
                if (((object)prof.PRF_UNI).ToEnumType<Unite>(ValvoNia.Base.Param.Unite) == Unite.Imperial)
                    num = 25.4;
                return (double)value * num;
            }
        }
    }
}
