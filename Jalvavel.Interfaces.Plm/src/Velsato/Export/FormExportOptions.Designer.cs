using ValvoNia.UI;
namespace Jalvavel.Interfaces.Plm.Velsato.Export {
    public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions {
        private void cbFormat_SelectedIndexChanged(object sender, System.EventArgs e) {
            var isF0Tdk = (Formats)cbFormat.SelectedItem == Formats.F0_TDK;
            var isF1Tdk = (Formats)cbFormat.SelectedItem == Formats.F1_TDK;
            var isF3Tdk = (Formats)cbFormat.SelectedItem == Formats.F3_TDK;
            var isF5Bdl = (Formats)cbFormat.SelectedItem == Formats.F5_BDL;
            var isF6Pcd = (Formats)cbFormat.SelectedItem == Formats.F6_PCD;
            cbS11.Enabled = true;
            diS11.Enabled = true;
            diMarking.Enabled = true;
            diSaw.Enabled = true;
            diHead1.Enabled = !isF6Pcd;
            diHead2.Enabled = !isF6Pcd;
            diHead3.Enabled = !isF6Pcd;
            gpX.Enabled = true;
            diZeroPoint1.Enabled = isF1Tdk == false && !isF6Pcd;
            diZeroPoint2.Enabled = isF1Tdk == false && !isF6Pcd;
            diS12.Enabled = true;
            diS13.Enabled = true;
            diS14.Enabled = true;
            diS15.Enabled = true;
            diS16.Enabled = true;
            diS17.Enabled = true;
            diS18.Enabled = true;
            gpVice.Enabled = isF1Tdk == false;
            gpVice2.Enabled = isF1Tdk == false;
            diM22.Enabled = true;
            diM23.Enabled = true;
            diM24.Enabled = true;
            diM25.Enabled = true;
            diM26M27.Enabled = true;
            diM28M29.Enabled = true;
            diR99.Enabled = isF0Tdk || isF3Tdk;
            gpAngles.Enabled = isF0Tdk;
            gpCoefficient.Enabled = isF0Tdk || isF3Tdk;
            gpRollers.Enabled = !(isF1Tdk || isF6Pcd);
            lblM22.Text = isF5Bdl || isF6Pcd ? "M5" : "M1";
            lblM23.Text = isF5Bdl || isF6Pcd ? "M6" : "M2";
            lblM24.Text = isF5Bdl || isF6Pcd ? "M7" : "M3";
            lblM25.Text = isF5Bdl || isF6Pcd ? "M8" : "M4";
            lblM26M27.Text = isF5Bdl || isF6Pcd ? "M9/M10" : "M5/M6";
            lblM28M29.Text = isF5Bdl || isF6Pcd ? "M1/M2" : "M7/M8";
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
