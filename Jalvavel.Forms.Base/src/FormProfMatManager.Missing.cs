// Missing piece of FormProfMatManager: the two loads that no piece held, written from their callers
// (Open fills the profile list, Cancel reloads the company's rows through the worker).
namespace Jalvavel.Forms.Base {
    using System.Drawing;
    using System.Windows.Forms;
    using ValvoNia.Base.Extensions;
    using ElnoRa.Data;
    using NormeLin.Base.Prof_Mat;

    public partial class FormProfMatManager {
        /// <summary>
        /// Fills the profile list (the source list) with the profiles that are not automatic; each
        /// item's key is the profile id, which the selection reads back.
        /// </summary>
        private void AlimProfiles() {
            form.sdProfMat.ClearItems(SourceDest.TargetLv.Source);

            foreach (var prf in mProf)
                form.sdProfMat.AddToListView(prf.PRF_ID.ToString(), prf.PRF_NAM.ToString(), SourceDest.TargetLv.Source, false, false);
        }

        /// <summary>
        /// Loads the company's profile-material rows and hands them to SpDatabase for save and cancel,
        /// shows in bold the profiles that have materials, and empties the material lists until a
        /// profile is picked.
        /// </summary>
        private void Run_DataPrincip() {
            if (mProfMat != null)
                SpDatabase.Remove(mProfMat);

            mProfMat = Prof_Mat_Factory.GetByCpyId(mCpyId);
            SpDatabase.Add(mProfMat);

            foreach (ListViewItem item in form.sdProfMat.GetItems(SourceDest.TargetLv.Source)) {
                var style = IsMaterialAvailable(item.ImageKey.ToInt32(0)) ? FontStyle.Bold : FontStyle.Regular;
                item.Font = new Font(item.Font, style);
            }
            mProfMat.RemoveFilter();

            iProf = -1;
            form.sdProfMat.ClearItems(SourceDest.TargetLv.Source2);
            form.sdProfMat.ClearItems(SourceDest.TargetLv.Dest);

            form.Cursor = Cursors.Default;
        }
    }
}
