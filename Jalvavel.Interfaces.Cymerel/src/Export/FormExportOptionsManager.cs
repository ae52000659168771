/*
 * Lets a user resend a previously exported JSON file to the URL held in the bound export options,
 * using the feedback response file stored beside it. The constructor binds the options to the
 * form's binding source, and the two event hooks attach and detach the same click handler as a
 * matching pair. The handler checks the URL, asks for a file, loads its response file, deletes
 * both files, saves the feedback, posts it as indented JSON and then saves it again together with
 * the server's reply.
 */
#region Using directives

using System;
using System.IO;
using System.Windows.Forms;

using Newtonsoft.Json;

using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Cymerel.ExportData;
using Jalvavel.Interfaces.Cymerel.Utilities;

#endregion

namespace Jalvavel.Interfaces.Cymerel.Export {
   public sealed partial class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions> {
      /// <summary>
      /// Bound to the form in the constructor; the click handler reads UrlName from this same
      /// object.
      /// </summary>
      private ExportOptions exportOptions;

      public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly) {
         exportOptions = options;
         Form.exportOptionsBindingSource.DataSource = exportOptions;
      }

      protected override void HandleEvents() {
         base.HandleEvents();
         Form.btnOPTResendJSon.Click += BtnOPTResendJSonClick;
      }

      protected override void UnhandleEvents() {
         base.UnhandleEvents();
         Form.btnOPTResendJSon.Click -= BtnOPTResendJSonClick;
      }

      private void BtnOPTResendJSonClick(object sender, EventArgs e) {
         // Checked before the file dialog opens, so no file is picked or deleted when there is no
         // target URL.
         if (string.IsNullOrEmpty(exportOptions.UrlName)) {
            MessageBox.Show("url is not provided", Header, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
         }

         using(var openFileDialog = new OpenFileDialog()) {
            openFileDialog.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";
            openFileDialog.Title = "Select json file to send to url";

            if (openFileDialog.ShowDialog() == DialogResult.OK) {
               var fileName = openFileDialog.FileName;

               var err = string.Empty;
               // The response path keeps the full file name and adds a second extension, e.g.
               // C:\out\export.json becomes C:\out\export.json.response.
               var responseJson = Path.ChangeExtension(fileName, "json.response");

               var feedbackPath = Path.GetDirectoryName(fileName);
               if (!File.Exists(responseJson)) {
                  MessageBox.Show("Export not completed yet, no result has been received so far", Header,
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
               }

               // A missing response file has already ended the handler above, so a null here means
               // the file exists but could not be loaded.
               var feedbackData = CymerelHelperClass.LoadFeedbackJson(responseJson);
               if (feedbackData == null) {
                  MessageBox.Show("loading feedback file failed", Header, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
               }

               feedbackData.Header = "Result of export and resend";

               if (!feedbackData.HasValidData()) {
                  return;
               }

               // Both files are deleted after the data check, so they are kept when the data
               // turns out to be empty and nothing is saved or sent.
               File.Delete(fileName);
               File.Delete(responseJson);

               // The feedback is saved into the chosen file's folder before the send without a
               // response, and saved again after the send with the reply.
               CymerelHelperClass.SaveFeedbackJson(feedbackPath, feedbackData, null);

               var json = JsonConvert.SerializeObject(feedbackData, Formatting.Indented);

               if (json != null) {
                  var response = string.Empty;
                  if (!CymerelHelperClass.SendFeedbackData(exportOptions.UrlName, json, out response, out err)) {
                     MessageBox.Show(err, "Send failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                  }

                  // Runs whether or not the send succeeded, so with err "timeout" the header reads
                  // "Result of export and resend - timeout see response in console output tab".
                  feedbackData.Header += " - " + err + " see response in console output tab";

                  CymerelHelperClass.SaveFeedbackJson(feedbackPath, feedbackData, response);

               } else {
                  feedbackData.Header += " - send failure: no json could be serialized";
                  CymerelHelperClass.SaveFeedbackJson(feedbackPath, feedbackData, null);
               }
            }
         }
      }
   }

}
