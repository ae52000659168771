/*
 * Manages a form that links profiles to materials through a source/destination picker. The
 * constructor loads non-auto profiles and scope-1 materials. Choosing a profile in the source list
 * stores its id in iProf and fills two material lists: materials not linked to that profile, and
 * materials already linked. Moving a material to the destination adds a Prof_Mat row for iProf and
 * the company id from the opened key, and moving it back removes that row. A profile is shown in
 * bold once a material is added to it. Both material loads set filters on mProfMat and mMat, so
 * the order of the calls matters.
 */
namespace Jalvavel.Forms.Base {
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using ElnoRa.Data;
    using static ElnoRa.Data.SourceDest;
    using NormeLin.Base.Lock;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Prof_Mat;
    using Data;
    using NormeLin.Base.Group_ForUsers;

    using DevComponents.DotNetBar.Controls;

    #endregion
    public partial class FormProfMatManager : FormStandardManager<FormProfMat> {
        #region Fields

        private MultiThreading mtAttrib0;

        /// <summary>
        /// Company id parsed from the key passed to Open, -1 until then; written into every
        /// Prof_Mat row created by OnDestAdd.
        /// </summary>
        private int mCpyId=-1;
        /// <summary>
        /// Id of the profile selected in the source list, -1 before any selection; the add and
        /// remove handlers link or unlink materials for this profile.
        /// </summary>
        private int iProf=-1;

        private Material_Table mMat;

        private Profile_Table mProf;

        private Prof_Mat_Table mProfMat;

        #endregion

        #region Constructors & Destructors
        public FormProfMatManager() {
            // Runs the data reload triggered by AlimGridPrincipVal through the main panel.
            mtAttrib0 = new MultiThreading(form.pnlPrincipal);

            mProf = Profile_Factory.GetNotAuto();
            mMat = Material_Factory.GetByScope(1);

            DisableBtnNew = true;
            DisableBtnDelete = true;

            // Single selection on the profile list, so GetSelectedItem(TargetLv.Source) in the
            // move handlers returns the one current profile.
            form.sdProfMat.SetMultiSelect(TargetLv.Source, false);
            form.sdProfMat.View = View.Details;
            form.sdProfMat.HideSelection = false;
            form.sdProfMat.FullRowSelect = true;
            form.sdProfMat.KeepSelection = true;
            LockStandard = new LockStandard(form.Name,"ProfMat");
        }
        #endregion

        #region Methods

        private void AlimGridPrincipVal() {
            form.Cursor = Cursors.WaitCursor;
            mtAttrib0.InvokeMethod(Thread);
        }

        private bool IsMaterialAvailable(int prfId) {
            // The filter stays set after returning, so mProfMat remains restricted to this
            // profile.
            mProfMat.Filter = "PRF_ID=" + prfId;

            return mProfMat.Count > 0;
        }

        private void LoadMaterialIntoLv(int prfId) {
            // Clears the exclusion filter that Move_MaterialFull_Available leaves on mMat before
            // the name lookups below.
            mMat.RemoveFilter();

            form.sdProfMat.ClearItems(TargetLv.Dest);

            mProfMat.Filter = string.Format("PRF_ID={0}", prfId);

            using (var enumerator = mProfMat.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    var itMat = enumerator.Current;

                    // Link rows carry only the material id, so the display name is looked up in
                    // the material table by primary key.
                    var matName = mMat.FindPrimaryKey(itMat.MAT_ID.ToInt32()).MAT_NAM.ToString();

                    form.sdProfMat.AddToListView(itMat.MAT_ID.ToString(), matName, TargetLv.Dest, false, false);
                }
            }
        }

        private void Move_MaterialFull_Available(int prfId) {
            mProfMat.Filter = "PRF_ID=" + prfId;

            var bradavanValues = new List<int>();

            using (var enumerator = mProfMat.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    var itMat = enumerator.Current;
                    bradavanValues.Add(itMat.MAT_ID.ToInt32());
                }
            }

            // For example, profile 7 linked to materials 3 and 5 gives "MAT_ID not in (3,5)". With
            // no links, no filter is set here; the selection handler calls LoadMaterialIntoLv
            // next, which clears mMat's filter, so a later profile without links sees every
            // material.
            if (bradavanValues.Count > 0)
                mMat.Filter = $"MAT_ID not in ({string.Join(",", bradavanValues)})";

            form.sdProfMat.ClearItems(TargetLv.Source2);

            using (var enumerator = mMat.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    var item = enumerator.Current;

                    form.sdProfMat.AddToListView(item.MAT_ID.ToString(), item.MAT_NAM.ToString(), TargetLv.Source2, false, false);
                }
            }
        }

        protected override void Open(string Key) {
            base.Open(Key);

            AlimProfiles();
            // New link rows take this company id.
            mCpyId = Key.ToInt32(-1);
        }

        protected override void FormVisible() {
            form.sdProfMat.Focus();
        }

        protected override void Cancel() {

            // Reloads the main data through the background runner.
            AlimGridPrincipVal();
        }

        protected override void BeforeCancel() {
            // Drops the per-profile filter left by the load methods before the base cancel runs.
            mProfMat.RemoveFilter();

            base.BeforeCancel();
        }

        protected override void HandleEvents() {

            base.HandleEvents();

            form.ecCle0.Enter += SWCpyIdEnter;
            form.sdProfMat.DestAdd += OnDestAdd;
            form.sdProfMat.DestRemove += OnDestRemove;
            form.sdProfMat.SelectedIndexChanged += sdProfMat_SelectedIndexChanged;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();

            form.ecCle0.Enter -= SWCpyIdEnter;
            form.sdProfMat.DestAdd -= OnDestAdd;
            form.sdProfMat.DestRemove -= OnDestRemove;
            form.sdProfMat.SelectedIndexChanged -= sdProfMat_SelectedIndexChanged;
        }

        protected override void Trad() {
            base.Trad();
            form.sdProfMat.EnTeteSource2 = ValvoNia.Base.Traduction.TradWord("Materiaux complets");
            form.sdProfMat.EnTeteDestination = ValvoNia.Base.Traduction.TradWord("Materiaux disponibles");
            form.sdProfMat.EnTeteSource = ValvoNia.Base.Traduction.TradWord("Profilé");
        }
        private void SWCpyIdEnter(object sender, EventArgs e) {
            // Restricts the company picker to the companies of the current user each time it gets
            // focus.
            form.ecCle0.Requete= Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }
        private void OnDestAdd(object sender, SPRowMoveEventArgs e) {
            var drpMatExt = new Prof_Mat_Row(mProfMat.GetTable()) {
                MAT_ID = e.Key.ToInt32(),
                PRF_ID = iProf,
                CPY_ID = mCpyId
            };

            // Adds the row to the link table; the row uses the profile and company held in the
            // fields, not values from the event.
            mProfMat.NewRow(drpMatExt);

            var itemClast = form.sdProfMat.GetSelectedItem(TargetLv.Source);

            // Bolds the selected profile to show it now has at least one linked material.
            var boldVal = itemClast.Font.Bold;

            if (boldVal == false) {
                itemClast.Font = new Font(itemClast.Font.FontFamily, itemClast.Font.Size, FontStyle.Bold);
            }
        }

        private void OnDestRemove(object sender, SPRowMoveEventArgs e) {
            if (string.IsNullOrWhiteSpace(e.Key)) {
                return;
            }

            var drpMatExt = mProfMat.FindByPrfAndMat(iProf, e.Key.ToInt32());
            if (drpMatExt == null) {
                return;
            }
            mProfMat.Remove(drpMatExt);

            // The profile is un-bolded only when the destination list holds exactly one item at
            // the time the event fires.
            if (form.sdProfMat.GetItems(TargetLv.Dest).Count == 1) {
                var itemClast = form.sdProfMat.GetSelectedItem(TargetLv.Source);

                if (itemClast.Font.Bold) {
                    itemClast.Font = new Font(itemClast.Font.FontFamily, itemClast.Font.Size, FontStyle.Regular);
                }
            }
        }

        void sdProfMat_SelectedIndexChanged(object sender, TargetLv e) {
            var sd = (ListViewEx)sender;
            if (sd.SelectedItems.Count <= 0)
                return;

            switch (e) {
                case TargetLv.Source:
                    // The profile id is read from the item's ImageKey; the unlinked list is filled
                    // first, then the linked list, whose load also resets mMat's filter.
                    iProf = sd.SelectedItems[0].ImageKey.ToInt32(0);
                    Move_MaterialFull_Available(iProf);
                    LoadMaterialIntoLv(iProf);
                    break;
            }

        }
        private void Thread() {
            Run_DataPrincip();
        }
        #endregion
    }
}
