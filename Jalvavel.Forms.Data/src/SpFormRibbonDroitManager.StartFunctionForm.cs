/*
 * Opens the form behind a ribbon function only after a license for its protect key is secured, and
 * keeps ribbon and quick access toolbar state. StartFunctionForm loops over license requests,
 * trying alternative keys and letting the user retry, fall back to a viewer key or abort through a
 * lock-licence dialog. Once a key is granted it records a lock row in dtLock, creates and loads
 * the form, and registers its LockedModule with lockedModuleManager before handing the form to
 * aon. The toolbar helpers store item names per user and company in SpConfiguration and turn them
 * back into items through FindItem, which searches only bradavanButtonItem.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using NormeLin;
using NormeLin.Base.Lock_Licence;
using NormeLin.Base.Trad;
using System;
using System.Linq;

using ValvoNia.Base.Enums;


using Jalvavel.Logic.Objects;
using System.Collections.Generic;
using System.Windows.Forms;
using Licensing = VelviLor;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        #region StartFunctionForm

        /// <summary>
        /// Returns the loaded ManagedForm, or null when the user aborts the license dialog or the
        /// created control is missing or not a ManagedForm; a null functionForm throws
        /// ArgumentNullException.
        /// </summary>
        protected ManagedForm StartFunctionForm(Function_Form functionForm, ManagedForm parentForm = null)
        {
            if (functionForm != null)
            {
                Feature protectKeyDescriptor = null;
                Lock_Licence_Row lock_Licence_Row = null;
                LockedModule lockedModule = null;
                // canUse starts true so a function with NoFeature skips licensing entirely and
                // goes straight to form creation.
                bool canUse = true;
                bool next = true;
                // lightVisible marks that the form runs under the restricted viewer key; it drives
                // both the dialog variant and the reduced rights given to the form.
                bool lightVisible = false;
                Feature protectKey = functionForm.Function.ProtectKey;
                Log.WriteLog(LogEventType.RESOURCE_REQUEST, "StartFunctionForm", UsedSoftware, "TypeFunction : " + functionForm.Function.TypeFunction.ToString());
                if (functionForm.Function.ProtectKey != Features.NoFeature)
                {
                    // A production manager function that grants neither modification nor deletion
                    // is asked for under the viewer key when the user is authorised for it, so no
                    // manager license is taken just to look.
                    if (protectKey == Features.ProductionManager && (!functionForm.Function.bModification && !functionForm.Function.bDelete && Licensing.Manager.HaveAutorisation(Features.ProductionViewer)))
                    {
                        protectKey = Features.ProductionViewer;
                    }

                    // protectKey2 keeps the key asked for before any fallback, so an OK in the
                    // dialog can retry it after protectKey has been replaced.
                    Feature protectKey2 = protectKey;

                    while (next)
                    {
                        // Each pass asks for a license on the current key; the loop ends only on a
                        // granted license or an Abort.
                        canUse = Licensing.Manager.GetLicense(protectKey);
                        if (!canUse)
                        {
                            if (functionForm.Function.AlternativeProtectKeys != null && functionForm.Function.AlternativeProtectKeys.Count > 0)
                            {
                                // Alternatives are tried in list order and the first one granted
                                // replaces protectKey, so the later lock row and rights use that
                                // key.
                                foreach (Feature item in functionForm.Function.AlternativeProtectKeys)
                                {
                                    canUse = Licensing.Manager.GetLicense(item);
                                    if (canUse)
                                    {
                                        protectKey = item;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!canUse)
                        {
                            // The viewer option is only offered when the key still being refused
                            // is the production manager key and the user holds viewer
                            // authorisation.
                            if (protectKey == Features.ProductionManager)
                            {
                                if (Licensing.Manager.HaveAutorisation(Features.ProductionViewer))
                                {
                                    lightVisible = true;
                                }
                            }

                            FormLockLicenceManager formLockLicenceManager = null;
                            if (lightVisible)
                            {
                                // With the viewer option the dialog gets both the asked-for key
                                // and the current key; otherwise only the current key.
                                formLockLicenceManager = new FormLockLicenceManager(protectKey2, protectKey);
                            }
                            else
                            {
                                formLockLicenceManager = new FormLockLicenceManager(protectKey);
                            }

                            using (FormLockLicenceManager form = formLockLicenceManager)
                            {
                                form.Load();
                                // LightVisible is set after Load, so whatever Load initialises
                                // does not override it.
                                form.LightVisible = lightVisible;
                                switch (form.ShowDialog())
                                {
                                    // OK retries the original key with full rights, undoing any
                                    // viewer fallback from an earlier Ignore.
                                    case DialogResult.OK:
                                        {
                                            next = true;
                                            protectKey = protectKey2;
                                            lightVisible = false;
                                            break;
                                        }
                                    // Ignore retries in restricted mode; only a production manager
                                    // request is switched to the viewer key, any other key is
                                    // retried unchanged.
                                    case DialogResult.Ignore:
                                        {
                                            next = true;
                                            lightVisible = true;

                                            if (protectKey2 == Features.ProductionManager)
                                            {
                                                protectKey = Features.ProductionViewer;
                                            }

                                            break;
                                        }
                                    case DialogResult.Abort:
                                        {
                                            // Abort leaves canUse false, so the method skips form
                                            // creation and returns null.
                                            next = false;
                                            break;
                                        }
                                }
                            }
                        }
                        else
                        {
                            protectKeyDescriptor = protectKey;

                            // A key not yet held by lockedModuleManager gets a new lock row named
                            // after the function; an already held key reuses the existing row
                            // whose LLI_MODULE equals the key's OldID.
                            if (!lockedModuleManager.ContainProtectKey(protectKeyDescriptor))
                            {
                                lock_Licence_Row = Lock_Licence_Factory.AddLockLicence(dtLock, protectKeyDescriptor.OldID, functionForm.Function.Name);
                            }
                            else
                            {
                                lock_Licence_Row = dtLock.FirstOrDefault((Lock_Licence_Row o) => ValvoNia.Base.Extensions.ObjectExtensions.ToDecimal(o.LLI_MODULE) == protectKeyDescriptor.OldID);
                            }

                            lockedModule = new LockedModule(protectKeyDescriptor, lock_Licence_Row);
                            // A granted viewer key always means restricted mode, including when it
                            // was chosen before the loop.
                            if (protectKey == Features.ProductionViewer)
                            {
                                lightVisible = true;
                            }

                            next = false;
                        }
                    }
                }
                else
                {
                    // Unprotected functions still get a LockedModule so lockedModuleManager tracks
                    // every opened form the same way.
                    lockedModule = new LockedModule(Features.NoFeature, null);
                }

                if (canUse)
                {
                    base.Form.Cursor = Cursors.WaitCursor;
                    object uc = functionForm.CreateUserControl();
                    if (uc != null)
                    {
                        if (uc is ManagedForm)
                        {
                            ManagedForm moduleForm = (ManagedForm)uc;
                            moduleForm.ParentForm = parentForm;
                            // In restricted mode the form's rights are replaced by a fresh
                            // Function carrying only the granted key, in place of the full rights
                            // of the ribbon function.
                            if (lightVisible)
                            {
                                Function droits = new Function();
                                droits.ProtectKey = protectKey;
                                moduleForm.SetDroits(droits);
                            }

                            Log.WriteLog(LogEventType.RESOURCE_CREATE, "Création du formulaire", UsedSoftware, moduleForm.Name);
                            // The form is listed in bradavanManagedForm and given its back
                            // reference to this manager before Load runs, so Load already sees
                            // both.
                            bradavanManagedForm.Add(moduleForm);
                            FormStandard formStandard = moduleForm.GetUserControl() as FormStandard;
                            if (formStandard != null)
                            {
                                formStandard.FormRibbonDroitManager = this;
                            }

                            moduleForm.Load();

                            Log.WriteLog(LogEventType.RESOURCE_CREATE, "Création du formulaire OK", UsedSoftware, "");

                            base.Form.Cursor = Cursors.Arrow;
                            // The locked module is registered before aon so it is in place while
                            // aon runs; if aon throws, only the locked module is removed again
                            // before the exception goes on.
                            lockedModuleManager.Add(lockedModule);
                            try
                            {
                                aon(moduleForm);
                            }
                            catch
                            {
                                lockedModuleManager.Remove(lockedModule);
                                throw;
                            }

                            Log.WriteLog(LogEventType.RESOURCE_FREE, "Création formulaire OK", UsedSoftware, "");
                            return moduleForm;
                        }
                        else
                        {
                            if (functionForm.Function.ProtectKey != Features.NoFeature)
                            {
                                // When the created control is not a ManagedForm, the license is
                                // released through currentManagedForm's function key and the lock
                                // row is deleted from dtLock only if that release succeeds.
                                if (Licensing.Manager.ReleaseLicense(currentManagedForm.Function.ProtectKey))
                                {
                                    Lock_Licence_Factory.DelLockLicence(dtLock, lock_Licence_Row);
                                }
                            }

                            base.Form.Cursor = Cursors.Arrow;
                            Log.WriteLog(LogEventType.RESOURCE_FREE, "Création formulaire OK", UsedSoftware, "");
                            // A control whose text names the error module triggers a full refresh
                            // of the message panel, so the errors it reports appear there.
                            if (uc.ToString().Contains("Sp.Forms.ModuleErreurs"))
                            {
                                base.Form.pnlMessage.UpdateData(UpdateDataMode.Complet);
                            }

                            return null;
                        }
                    }
                    else
                    {
                        // With no control at all the same release and lock row removal runs before
                        // returning null.
                        if (functionForm.Function.ProtectKey != Features.NoFeature)
                        {
                            if (Licensing.Manager.ReleaseLicense(currentManagedForm.Function.ProtectKey))
                            {
                                Lock_Licence_Factory.DelLockLicence(dtLock, lock_Licence_Row);
                            }
                        }

                        base.Form.Cursor = Cursors.Arrow;
                        Log.WriteLog(LogEventType.RESOURCE_FREE, "Création formulaire OK", UsedSoftware, "");
                        return null;
                    }
                }

                return null;
            }

            throw new ArgumentNullException();
        }
        #endregion

        /// <summary>
        /// Applies enabled to every item in bradavanButtonItem, skipping those held in
        /// disabledRibbonItems.
        /// </summary>
        private void SetButtonItemsEnabled(bool enabled)
        {
            using (List<BaseItem>.Enumerator enumerator = bradavanButtonItem.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BaseItem current = enumerator.Current;
                    // Items listed in disabledRibbonItems keep their enabled state whatever is passed in.
                    if (!disabledRibbonItems.Contains(current))
                    {
                        current.Enabled = enabled;
                    }
                }
            }
        }

        private void SetRibbonTabsEnabled(bool enabled)
        {
            // Only RibbonTabItem entries are touched; other items in the ribbon collection are
            // skipped by the cast check.
            for (int i = 0; i < base.Form.ribbonControl.Items.Count; i++)
            {
                RibbonTabItem ribbonTabItem = base.Form.ribbonControl.Items[i] as RibbonTabItem;
                if (ribbonTabItem != null)
                {
                    // Tabs belonging to the content group keep their enabled state whatever is passed
                    // in.
                    if (ribbonTabItem.Group == null || ribbonTabItem.Group != content)
                    {
                        ribbonTabItem.Enabled = enabled;
                    }
                }
            }
        }

        private void RibbonControl_ExpandedChanged(object sender, EventArgs e)
        {
            // Stores the expanded state as the text of the bool, so it can be read back on a later
            // start.
            SpConfiguration.SetAttribute("evnoren_internal1", base.Form.ribbonControl.Expanded.ToString());
        }

        private void RibbonControl_BeforeQatCustomizeDialog(object sender, QatCustomizeDialogEventArgs e)
        {
            // Cancelling the event suppresses the ribbon's built-in dialog; the custom dialog is
            // shown and disposed in its place, even if Load or ShowDialog throws.
            e.Cancel = true;
            FormCustomizeQuickAccessManager formCustomizeQuickAccessManager = new FormCustomizeQuickAccessManager(base.Form.ribbonControl);
            try
            {
                formCustomizeQuickAccessManager.Load();
                formCustomizeQuickAccessManager.ShowDialog();
            }
            finally
            {
                formCustomizeQuickAccessManager?.Dispose();
            }
        }

        private void RefreshSelectedRibbonLayout(object sender, EventArgs e)
        {
            // Both the selected tab and its panel are checked, since either can be missing and
            // LayoutRibbons needs the panel.
            if (base.Form.ribbonControl.SelectedRibbonTabItem != null && base.Form.ribbonControl.SelectedRibbonTabItem.Panel != null)
            {
                base.Form.ribbonControl.SelectedRibbonTabItem.Panel.LayoutRibbons();
            }
        }

        private void LoadQuickAccessToolbar()
        {
            int num;
            // The saved toolbar is a comma-separated list of item names under a key built from the
            // current user and company IDs, so each pair keeps its own toolbar.
            string attribute = SpConfiguration.GetAttribute("evnoren_internal_" + CurrentUser.ID.ToString() + "_" + CurrentCompany.ID.ToString());
            if (!string.IsNullOrEmpty(attribute))
            {
                string[] array = attribute.Split(',');
                num = 0;
                while (true)
                {
                    if (num >= array.Length)
                    {
                        break;
                    }

                    // Empty entries, such as those left by a trailing comma from
                    // SaveQuickAccessToolbar, are skipped, and names with no match in
                    // bradavanButtonItem are dropped without error.
                    if (!string.IsNullOrEmpty(array[num]))
                    {
                        BaseItem baseItem = null;
                        if ((baseItem = FindItem(array[num])) != null)
                        {
                            base.Form.ribbonControl.AddItemToQuickAccessToolbar(baseItem);
                        }
                    }

                    num++;
                }
            }

            try
            {
                // For this user the temporary fix item is first removed from the toolbar so it is
                // not listed twice, then a copy is added whose function gets the single parameter
                // true and a new Function_Form built from that tag.
                if (Variables.ProtectUserNameIsSelbeRel())
                {
                    if (base.Form.ribbonControl.QuickToolbarItems.Contains("mnuBfixTemporary"))
                    {
                        base.Form.ribbonControl.QuickToolbarItems.Remove("mnuBfixTemporary");
                    }

                    BaseItem baseItem2 = null;
                    if ((baseItem2 = FindItem("mnuBfixTemporary")) != null)
                    {
                        BaseItem baseItem3 = baseItem2.Copy();
                        (baseItem3.Tag as Function_Form).Function.Parameter = new object[1]
                        {
                        true
                        };
                        // Any exception in this block is swallowed, so a missing or differently
                        // typed tag still leaves the toolbar with its layout recalculated below.
                        baseItem3.Tag = new Function_Form(baseItem3.Tag as Function_Form);
                        base.Form.ribbonControl.AddItemToQuickAccessToolbar(baseItem3);
                    }
                }
            }
            catch
            {
            }

            // RecalcLayout runs after all additions so the toolbar is redrawn once with its final
            // items.
            base.Form.ribbonControl.RecalcLayout();
        }

        private void SaveQuickAccessToolbar(int userId, int companyId)
        {
            // An empty toolbar returns without writing, so the value stored earlier for this user
            // and company stays in place.
            if (base.Form.ribbonControl.QuickToolbarItems.Count <= 0)
            {
                return;
            }

            string text = "";
            int num = 0;
            while (true)
            {
                if (num < base.Form.ribbonControl.QuickToolbarItems.Count)
                {
                    // Items with blank text are left out but their names are what gets stored; for
                    // items A, B with blank text, and C the saved value is "A,C", while A, B, and
                    // C with blank text gives "A,B," with a trailing comma that the loader skips.
                    if (!string.IsNullOrWhiteSpace(base.Form.ribbonControl.QuickToolbarItems[num].Text))
                    {
                        text += base.Form.ribbonControl.QuickToolbarItems[num].Name;
                        if (num != base.Form.ribbonControl.QuickToolbarItems.Count - 1)
                        {
                            text += ",";
                        }
                    }

                    num++;
                    continue;
                }
                // The key has the same form as the one read in LoadQuickAccessToolbar, but uses
                // the passed IDs, so saving can target a user and company other than the current
                // ones.
                SpConfiguration.SetAttribute("evnoren_internal_" + userId.ToString() + "_" + companyId.ToString(), text);
                break;
            }
        }

        /// <summary>
        /// Looks only in bradavanButtonItem; returns the first item with an exactly matching name, or
        /// null.
        /// </summary>
        protected BaseItem FindItem(string sName)
        {
            foreach (BaseItem baseItem1 in this.bradavanButtonItem)
            {
                if (baseItem1.Name == sName)
                    return baseItem1;
            }

            //rien trouvé
            return null;
        }

        private void RemoveManagedQuickAccessItems()
        {
            // The loop runs from the end so RemoveAt does not shift the entries still to be
            // checked.
            for (int num = base.Form.ribbonControl.QuickToolbarItems.Count - 1; num >= 0; num--)
            {
                // Only items whose names match an entry of bradavanButtonItem are removed; any
                // other toolbar items stay.
                if (FindItem(base.Form.ribbonControl.QuickToolbarItems[num].Name) != null)
                {
                    base.Form.ribbonControl.QuickToolbarItems.RemoveAt(num);
                }
            }
        }

        private void OnMissingWord(MissingWordEventArgs args)
        {
            // Asks the user what to do with a missing translation: Yes adds the word and asks for
            // Repair, No returns the word, Cancel cancels.
            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(args.MissingWord, "Manque de traduction", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            switch (dialogResult)
            {
                case DialogResult.Yes:
                    Trad_Factory.AddWord(args.MissingWord);
                    args.Action = MissingWordAction.Repair;
                    break;
                case DialogResult.No:
                    args.Action = MissingWordAction.Return;
                    break;
                case DialogResult.Cancel:
                    args.Action = MissingWordAction.Cancel;
                    break;
                // Any other dialog result is treated as No and returns the word.
                default:
                    args.Action = MissingWordAction.Return;
                    break;
            }
        }
    }
}
