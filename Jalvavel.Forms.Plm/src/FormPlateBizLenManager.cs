/*
 * Manages the form for one company's plate constraints: Open stores the company id from the key,
 * then AfterOpenAndNew loads that company's PlateBizLen table into SpDatabase and gives the editor
 * a separate working copy. Each change event raised by the copy is forwarded to the matching add
 * or remove call on the loaded table, which is how edits reach the data. The exclusions table is
 * loaded only when the main table exists, and it is linked to it on CPY_ID. Handlers must be
 * detached before copy_ is replaced or cleared and attached again after, as Cancel and BeforeClose
 * do.
 */
using System;
using System.Collections.Generic;

using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.WsPlateBizLenExcl;

using Jalvavel.Forms.Data;
using ElnoRa.Data.PlateBizLen;

using NormeLin.Base.Lock;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.Group_ForUsers;

using ValvoNia.Base.Configuration;

namespace Jalvavel.Forms.Plm
{
    public sealed class FormPlateBizLenManager
        : FormStandardManager<FormPlateBizLen>
    {
        /// <summary>
        /// Table registered with SpDatabase; when the factory returns null it stays null, the
        /// editor is disabled and every forwarding handler does nothing.
        /// </summary>
        private PlateBizLen_Table list_;
        private WsPlateBizLenExcl_Table wslist_;
        /// <summary>
        /// Working copy shown in the editor and the only object whose events are subscribed; it is
        /// rebuilt from list_ on open and on Cancel.
        /// </summary>
        private PlateBizLenList copy_ = new PlateBizLenList();
        /// <summary>
        /// Company id set by Open and read by AfterOpenAndNew, so Open has to run first.
        /// </summary>
        private int cpy_;

        #region Constructeur et Destructeur

        public FormPlateBizLenManager()
        {
            #region CodeGen: Initialize 28/04/2006 13:09:09
            //CodeGen InitializeManager
            LockStandard = new LockStandard(Name, "CONSUMABLE_DELIVERY_TIME");
            DisableBtnNew = DisableBtnDelete = true;
            #endregion // CodeGen: Initialize
        }
        #endregion // Constructeur et Destructeur

        #region FormStandardManager

        protected override void Initialize()
        {
            base.Initialize();
            // int.Parse throws if the stored attribute is missing or not an integer; BeforeClose
            // writes the current width back on close.
            this.Form.plateBizLenEditor1.ThicknessPanelWidth = int.Parse(SpConfiguration.GetAttribute("FormPlateBizLen/Settings", "ThicknessPanelWidth", true));
        }

        protected override void AfterOpenAndNew()
        {
            // Lock
            LockStandard.Key = LockKey.Key();

            // Tables
            list_ = PlateBizLen_Factory.GetByCpyId(cpy_);
            if (list_ != null)
            {
                this.SpDatabase.Add(list_);
                this.Form.plateBizLenEditor1.Enabled = true;
                // Handlers are attached only after LoadBizLen, so anything raised while the copy
                // is loaded into the editor is not forwarded to list_.
                copy_ = PlateBizLen_Factory.CreatePlateBizLenListFrom(list_);
                this.Form.plateBizLenEditor1.LoadBizLen(copy_, null);
                HandleEventsLocal();
                wslist_ = WsPlateBizLenExcl_Factory.GetAllForCompany(cpy_);
                if (wslist_ != null)
                {
                    this.SpDatabase.Add(wslist_);
                    // Declares that exclusion rows depend on list_ through CPY_ID on both sides,
                    // under the named foreign key.
                    this.SpDatabase.AddDependency(wslist_, new string[] { "CPY_ID" }, list_, new string[] { "CPY_ID" }, "FK_WsPlateBizLenExcl_PlateBizLen");
                }
            }
            else
            {
                // No handlers are attached in this branch, so the disabled editor cannot change
                // any table.
                this.Form.plateBizLenEditor1.Enabled = false;
            }
        }

        protected override void AfterSave()
        {
            UpdateForm();
        }

        protected override void BeforeClose()
        {
            UnhandleEventsLocal();

            // Handlers are detached first so that clearing the editor cannot forward a Cleared
            // event into list_.Delete.
            Form.plateBizLenEditor1.Clear();
            base.BeforeClose();
            // Runs after base.BeforeClose, reading the width from the editor after it has been
            // cleared.
            SpConfiguration.SetAttribute("FormPlateBizLen/Settings/ThicknessPanelWidth", this.Form.plateBizLenEditor1.ThicknessPanelWidth.ToString(), true);
        }

        protected override void Cancel()
        {
            UnhandleEventsLocal();

            // Rebuilds the copy from list_ as it stands now; the old copy_ is detached before
            // being replaced, and the new one is attached afterwards.
            copy_ = PlateBizLen_Factory.CreatePlateBizLenListFrom(list_);
            this.Form.plateBizLenEditor1.LoadBizLen(copy_, null);
            HandleEventsLocal();
        }

        protected override void Open(string key)
        {
            // Convert.ToInt32 throws on a non-numeric key and turns a null key into 0; for example
            // the key "42" sets cpy_ to 42.
            cpy_ = Convert.ToInt32(key);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // The company query is reassigned on every Enter, so the list offered is rebuilt from
            // the current user each time the field gets focus.
            Form.ecCle0.Enter += new EventHandler(Apply_Each_Time_ecCle0_Enter);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.ecCle0.Enter -= new EventHandler(Apply_Each_Time_ecCle0_Enter);
        }

        private void Apply_Each_Time_ecCle0_Enter(object sender, EventArgs e)
        {
            Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        #endregion // FormStandardManager

        private void PlateBizLen_LengthAdded(object sender, double width)
        {
            if (list_ != null)
            {
                int count = copy_.Widths.Count;
            }
        }

        private void PlateBizLen_WidthAdded(object sender, double length)
        {
            if (list_ != null)
            {
                int count = copy_.Lengths.Count;
            }
        }

        /// <summary>
        /// Deletions from the copy are forwarded to the table by the value the event carries.
        /// </summary>
        private void PlateBizLen_LengthDeleted(object sender, double width)
        {
            if (list_ != null)
            {
                list_.RemoveLength(width);
            }
        }

        private void PlateBizLen_WidthDeleted(object sender, double length)
        {
            if (list_ != null)
            {
                list_.RemoveWidth(length);
            }
        }

        /// <summary>
        /// Each thickness handler passes the length, width and thickness triple unchanged to list_.
        /// </summary>
        private void PlateBizLen_ThicknessAdded(object sender, double length, double width, double thickness)
        {
            if (list_ != null)
            {
                list_.AddThickness(length, width, thickness);
            }
        }

        private void PlateBizLen_ThicknessDeleted(object sender, double length, double width, double thickness)
        {
            if (list_ != null)
            {
                list_.RemoveBizLen(length, width, thickness);
            }
        }

        private void PlateBizLen_SelectionAdded(object sender, double length, double width)
        {
            if (list_ != null)
            {
                list_.AddLengthWidth(length, width);
            }
        }

        private void PlateBizLen_SelectionDeleted(object sender, double length, double width)
        {
            if (list_ != null)
            {
                list_.RemoveBizLen(length, width);
            }
        }

        /// <summary>
        /// Removing and then re-adding the pair leaves the length and width selection in the table
        /// with no thicknesses attached.
        /// </summary>
        private void PlateBizLen_AllThicknessesDeleted(object sender, double length, double width)
        {
            if (list_ != null)
            {
                list_.RemoveBizLen(length, width);
                list_.AddLengthWidth(length, width);
            }
        }

        private void PlateBizLen_Cleared(object sender, EventArgs e)
        {
            if (list_ != null)
            {
                // Clearing the copy is forwarded as Delete(false) on the whole table.
                list_.Delete(false);
            }
        }

        private void PlateBizLen_AfterCopy(object sender, double length, double width, double copyLength, double copyWidth, List<double> thicknesses)
        {
            if (list_ != null)
            {
                // Only the target length and width and the copied thicknesses are forwarded; the
                // source length and width are not used.
                list_.AddThicknesses(copyLength, copyWidth, thicknesses);
            }
        }

        /// <summary>
        /// Each call adds another subscription, so it must be called once per copy_ instance, or
        /// every edit would be forwarded more than once.
        /// </summary>
        private void HandleEventsLocal()
        {
            if (copy_ != null)
            {
                copy_.LengthAdded += new BizLenEventHandler(PlateBizLen_LengthAdded);
                copy_.WidthAdded += new BizLenEventHandler(PlateBizLen_WidthAdded);
                copy_.LengthDeleted += new BizLenEventHandler(PlateBizLen_LengthDeleted);
                copy_.WidthDeleted += new BizLenEventHandler(PlateBizLen_WidthDeleted);
                copy_.ThicknessAdded += new BizLenThicknessEventHandler(PlateBizLen_ThicknessAdded);
                copy_.ThicknessDeleted += new BizLenThicknessEventHandler(PlateBizLen_ThicknessDeleted);
                copy_.SelectionAdded += new BizLenSelectionEventHandler(PlateBizLen_SelectionAdded);
                copy_.SelectionDeleted += new BizLenSelectionEventHandler(PlateBizLen_SelectionDeleted);
                copy_.AllThicknessesDeleted += new BizLenSelectionEventHandler(PlateBizLen_AllThicknessesDeleted);
                copy_.Cleared += new EventHandler(PlateBizLen_Cleared);
                copy_.AfterCopy += new BizLenCopyEventHandler(PlateBizLen_AfterCopy);
            }
        }
        /// <summary>
        /// Removal works with fresh delegate instances because delegates with the same target and
        /// method compare equal.
        /// </summary>
        private void UnhandleEventsLocal()
        {
            if (copy_ != null)
            {
                copy_.LengthAdded -= new BizLenEventHandler(PlateBizLen_LengthAdded);
                copy_.WidthAdded -= new BizLenEventHandler(PlateBizLen_WidthAdded);
                copy_.LengthDeleted -= new BizLenEventHandler(PlateBizLen_LengthDeleted);
                copy_.WidthDeleted -= new BizLenEventHandler(PlateBizLen_WidthDeleted);
                copy_.ThicknessAdded -= new BizLenThicknessEventHandler(PlateBizLen_ThicknessAdded);
                copy_.ThicknessDeleted -= new BizLenThicknessEventHandler(PlateBizLen_ThicknessDeleted);
                copy_.SelectionAdded -= new BizLenSelectionEventHandler(PlateBizLen_SelectionAdded);
                copy_.SelectionDeleted -= new BizLenSelectionEventHandler(PlateBizLen_SelectionDeleted);
                copy_.AllThicknessesDeleted -= new BizLenSelectionEventHandler(PlateBizLen_AllThicknessesDeleted);
                copy_.Cleared -= new EventHandler(PlateBizLen_Cleared);
                copy_.AfterCopy -= new BizLenCopyEventHandler(PlateBizLen_AfterCopy);
            }
        }
        private void UpdateForm()
        {
            // After a save, the editor reloads its contents.
            this.Form.plateBizLenEditor1.Reload();
        }
    }

}
