/*
 * Revokes cancelled licenses when the wizard page changes. It first builds a revocation cache from
 * the customer and lock codes using one of two helper variants, chosen by IsUsingEMS53. Each
 * cancelled entry gets AID and PKey from that cache. Every entry with a PKey then has revocation
 * requested, a proof generated from the response, the proof uploaded, and is marked Revoked. The
 * request file is saved afterwards, and two progress bars plus a log box report progress and
 * failures.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelviLor.Assist
{
    public partial class LicensingAssistWizard : DevComponents.DotNetBar.OfficeForm
    {
        /// <summary>
        /// Does all its work inside the event handler, so the UI changes below show the state as
        /// each step is reached, and the cursor and wizard buttons are restored at the end on every
        /// path.
        /// </summary>
        private void hk(object a, DevComponents.DotNetBar.WizardPageChangeEventArgs c)
        {
            this.wizard.Cursor = Cursors.WaitCursor;
            this.pbarPrepare.Maximum = this.context.RevocationRequestFile.Entries.Where(cl => cl.Status == LicenseStatus.Cancelled).Count() + 3;
            this.pbarPrepare.Minimum = 0;
            this.tbLog.AppendText("Preparing revocation...");
            this.lblPrepPbarText.Text = "Preparing revocation...";
            this.pbarPrepare.Increment(1);

            // Only the helper matching IsUsingEMS53 is created; each later use picks the helper by
            // the same flag, so the other stays null.
            VelviLor.EMS5.EMS5Helper Li = null;
            VelviLor.EMS53.EMS53Helper Ls = null;
            if (!this.context.IsUsingEMS53)
                Li = new VelviLor.EMS5.EMS5Helper(null, null, null, null, Constants.Key, null);
            else
                Ls = new VelviLor.EMS53.EMS53Helper(null, null, null, null, Constants.Key, null);

            this.tbLog.AppendText(Constants.Separator + Environment.NewLine);

            var sw = new Stopwatch();
            this.tbLog.AppendText("Building Revocation Cache...");
            this.SetStatusText(this.lblPrepPbarText, "Building Revocation Cache...");
            this.pbarPrepare.Increment(1);

            sw.Start();
            RevocationCache rc = null;
            if (this.context.IsUsingEMS53)
                rc = Ls.BuildRevocationCache(this.context.RevocationRequestFile.Customer, this.context.RevocationRequestFile.LockCodeList());
            else
                rc = Li.BuildRevocationCache(this.context.RevocationRequestFile.Customer, this.context.RevocationRequestFile.LockCodeList());
            sw.Stop();

            // A null cache is reported as a likely wrong product code, and nothing is revoked or
            // saved.
            if (rc != null)
            {
                this.tbLog.AppendText(String.Format(Environment.NewLine + "Revocation Cache created in {0}.\r\n", sw.Elapsed) + Environment.NewLine);

                this.tbLog.AppendText("Identifying cancelled licenses to revoke." + Environment.NewLine);
                foreach (var cl in this.context.RevocationRequestFile.Entries.Where(cl => cl.Status == LicenseStatus.Cancelled))
                {
                    this.SetStatusText(this.lblPrepPbarText, String.Format("Locating activation info for [{0}]...", cl.FeatureDesc));
                    this.pbarPrepare.Increment(1);

                    // The cache key is the activation string up to its first '#', so "ABC#123"
                    // gives "ABC"; a string with no '#' is used whole.
                    var actkey = new string(cl.ActString.TakeWhile(rt => rt != '#').ToArray());
                    if (rc.Contains(actkey))
                    {
                        cl.AID   = rc[actkey].AID;
                        cl.PKey  = rc[actkey].PK;
                    }
                    else
                    {
                        // A missing entry only turns the bar to the paused color; its PKey is left
                        // as it was, so the filter below skips it if that is blank.
                        this.pbarPrepare.ColorTable = DevComponents.DotNetBar.eProgressBarItemColor.Paused;
                        this.tbLog.AppendText(String.Format("Locating activation info for [{0}] has failed.", cl.FeatureDesc) + Environment.NewLine);
                    }
                }

                var ns = this.context.RevocationRequestFile.Entries.Where(cl => cl.Status == LicenseStatus.Cancelled && !String.IsNullOrWhiteSpace(cl.PKey));
                if (ns.Count() > 0)
                {
                    this.tbLog.AppendText(Constants.Separator + Environment.NewLine);
                    this.SetStatusText(this.lblPrepPbarText, "Completed.");
                    this.pbarPrepare.Increment(1);

                    this.pbarRevoke.Minimum = 0;
                    // Each entry advances the bar once at its start and once when PerformRevoke
                    // returns, plus one final step; 3 entries give 7.
                    this.pbarRevoke.Maximum = ns.Count() * 2 + 1;
                    this.pbarRevoke.Step = 0;
                    foreach (var cl in ns)
                    {
                        this.SetStatusText(this.lblPbarRevoke, String.Format("Processing [{0}]...", cl.FeatureDesc));
                        this.pbarRevoke.Increment(1);
                        try
                        {
                            byte[] EMS_Response;
                            if (this.context.IsUsingEMS53)
                            {
                                // A new helper is built with this entry's PKey, and the same
                                // instance is reused for the upload further down.
                                Ls = new VelviLor.EMS53.EMS53Helper(null, cl.PKey, null, null, Constants.Key, null);
                                cl.PermTicket = Ls.RequestRevocation(cl.AID, out EMS_Response);
                            }
                            else
                            {
                                Li = new VelviLor.EMS5.EMS5Helper(null, cl.PKey, null, null, Constants.Key, null);
                                cl.PermTicket = Li.RequestRevocation(cl.AID, out EMS_Response);
                            }

                            // Now we need to generate proof
                            var proofName = string.Empty;
                            string error;
                            byte[] proof;
                            // On success the proof bytes are uploaded and the entry is marked
                            // Revoked only after the upload returns. If the upload throws one of
                            // the exceptions caught below, the entry stays Cancelled.
                            if (this.context.EnforcementHelper.PerformRevoke(EMS_Response, out error, out proof, out proofName))
                            {
                                this.SetStatusText(this.lblPbarRevoke, String.Format("Processing [{0}] completed.", cl.FeatureDesc));
                                this.pbarRevoke.Increment(1);
                                cl.Proof = proofName;
                                this.tbLog.AppendText(String.Format("Revocation proof for [{0}] generated.", cl.FeatureDesc) + Environment.NewLine);
                                this.tbLog.AppendText("Uploading revocation proof...");
                                if (this.context.IsUsingEMS53)
                                    Ls.UploadRevocationProof(cl.AID, proof);
                                else
                                    Li.UploadRevocationProof(cl.AID, proof);

                                this.tbLog.AppendText(Constants.Separator + Environment.NewLine);
                                cl.Status = LicenseStatus.Revoked;
                            }
                            else
                            {
                                var errMsg = String.Format("[{0}] has failed: {1}", cl.FeatureDesc, error);
                                this.tbLog.AppendText(errMsg + Environment.NewLine);
                                this.SetStatusText(this.lblPbarRevoke, errMsg);
                                this.pbarRevoke.ColorTable = DevComponents.DotNetBar.eProgressBarItemColor.Paused;
                                this.pbarRevoke.Increment(1);
                            }
                        }
                        catch (VelviLor.EMS5.Client.ApiException ex)
                        {
                            // -1 remains the code when the error body can't be parsed; a missing
                            // ResultCode also fails the conversion to int and falls back to the
                            // plain message.
                            var errCode = -1;
                            var errContent = string.Empty;
                            try
                            {
                                dynamic obj = JObject.Parse(ex.ErrorContent);
                                errCode = obj?.Error?.ResultCode;
                                // The message text before the first '{' is kept, and the JSON
                                // error message is appended; "Bad request {...}" becomes "Bad
                                // request " plus Error.Message.
                                errContent = new string(ex.Message.TakeWhile(rw => rw != '{').ToArray());
                                errContent += obj?.Error?.Message;
                            }
                            catch
                            {
                                errContent = ex.Message;
                            }
                            var log = String.Format("[{0}] has failed with {1}: {2}", cl.FeatureDesc, errCode, errContent);
                            this.tbLog.AppendText(log + Environment.NewLine);
                        }
                        catch (VelviLor.EMS53.Activation.ActivationApiExcept ex)
                        {
                            var errCode = -1;
                            var errContent = string.Empty;
                            try
                            {
                                // Same parsing as the branch above, reading the JSON from the
                                // exception's Response instead of ErrorContent.
                                dynamic obj = JObject.Parse(ex.Response);
                                errCode = obj?.Error?.ResultCode;
                                errContent = new string(ex.Message.TakeWhile(rz => rz != '{').ToArray());
                                errContent += obj?.Error?.Message;
                            }
                            catch
                            {
                                errContent = ex.Message;
                            }
                            var log = String.Format("[{0}] has failed with {1}: {2}", cl.FeatureDesc, errCode, errContent);
                            this.tbLog.AppendText(log + Environment.NewLine);
                        }
                    }

                    this.SetStatusText(this.lblPbarRevoke, "Completed.");
                    this.pbarRevoke.Increment(1);

                    // The file is saved only when at least one entry was attempted, keeping the
                    // new PermTicket, Proof and Revoked status values.
                    this.context.RevocationRequestFile.Save();
                }
                else
                {
                    this.tbLog.AppendText("No cancelled licenses to revoke.");
                    this.SetStatusText(this.lblPrepPbarText, "No cancelled licenses to revoke.");
                    // The error color plus the final increment fills the preparation bar to its
                    // maximum, the same as the success path.
                    this.pbarPrepare.ColorTable = DevComponents.DotNetBar.eProgressBarItemColor.Error;
                    this.pbarPrepare.Increment(1);
                }
            }
            else
            {
                this.tbLog.AppendText(String.Format("Product code [{0}] probably wrong, aborted.", this.context.RevocationRequestFile.Customer));
                this.SetStatusText(this.lblPrepPbarText, String.Format("Product code [{0}] probably wrong, aborted.", this.context.RevocationRequestFile.Customer));
                this.pbarPrepare.ColorTable = DevComponents.DotNetBar.eProgressBarItemColor.Error;
                this.pbarPrepare.Increment(1);
            }
            this.wizard.Cursor = Cursors.Arrow;
            // Back and Next are re-enabled on every path, including the aborted ones.
            this.wizardPage2.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.Default;
            this.wizardPage2.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.Default;
        }
    }
}
