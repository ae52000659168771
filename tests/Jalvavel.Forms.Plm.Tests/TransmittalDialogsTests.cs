using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Plm.Blueprint;
using Jalvavel.Processes.Plm.Blueprints;
using NormeLin;
using NormeLin.Base.Contact;
using NormeLin.Plm.BlueprintTier;
using NormeLin.Plm.Transmittal;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class TransmittalDialogsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The transmittal management screen opens the regenerate dialog on the chosen transmittal: OK is offered only for
        // a folder that exists, and OK hands on the regeneration arguments (Excel for the first export mode, the folder,
        // the same transmittal row) that the send process runs with.
        [Fact]
        public void Regen_dialog_offers_ok_only_for_an_existing_folder_and_builds_regen_args()
        {
            var table = new DataTable();
            table.Columns.Add("TTL_ID", typeof(int));
            var row = new Transmittal_Row(table);
            string folder = Path.Combine(Path.GetTempPath(), "e055t-regen-" + Guid.NewGuid().ToString("N"));

            using (var manager = new FormRegenTransmittalManager(row))
            {
                manager.Load();
                var form = manager.Form;
                form.CreateControl();
                Assert.False(form.cbPDF.Enabled);

                form.ptbTtlDestDir.Text = folder;
                Assert.False(form.btnOk.Enabled);

                Directory.CreateDirectory(folder);
                try
                {
                    form.ptbTtlDestDir.Text = folder + Path.DirectorySeparatorChar;
                    Assert.True(form.btnOk.Enabled);

                    form.rbExportMode.Value = 0;
                    form.btnOk.RaiseClick();
                    Assert.NotNull(manager.Args);
                    Assert.True(manager.Args.Regen);
                    Assert.Equal(TransmittalDocType.Excel, manager.Args.DocType);
                    Assert.Same(row, manager.Args.TransmittalRow);
                    Assert.Equal(folder + Path.DirectorySeparatorChar, manager.Args.DestinationDir);
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
            }
        }
            // OK of the send dialog gathers the picked contacts of To, Cc and Cci in that order: a contact picked twice is
        // sent once, under the first type it was picked with.
        [Fact]
        public void Send_dialog_sends_a_contact_picked_twice_once_under_its_first_type()
        {
            var contacts = new DataTable();
            contacts.Columns.Add("CON_ID", typeof(object));
            // The tokens as the dialog's GetToken makes them (value the id, tag the contact row); GetToken itself stops
            // at run on the token image, which Properties.Resources reads under a hidden resource name.
            var ann = new EditToken("3") { Tag = new Contact_Row(contacts) { CON_ID = 3 } };
            var bob = new EditToken("4") { Tag = new Contact_Row(contacts) { CON_ID = 4 } };
            var manager = (FormSendTransmittalManager)FormatterServices.GetUninitializedObject(typeof(FormSendTransmittalManager));
            MethodInfo add = typeof(FormSendTransmittalManager).GetMethod("AddEMailContact", Private);
            var list = new EmailContactList();

            add.Invoke(manager, new object[] { list, new[] { ann }, EmailContactType.To });
            add.Invoke(manager, new object[] { list, new[] { bob, ann }, EmailContactType.Cc });

            Assert.Equal(2, list.Count);
            Assert.Equal(EmailContactType.To, list[3].EmailContactType);
            Assert.Equal(EmailContactType.Cc, list[4].EmailContactType);
        }

        // The blueprint tier screen is a FormStandard, which Mono cannot create: a contact added in its contact editor
        // belongs to the tier (its BPT_ID).
        [Fact]
        public void Contact_added_on_the_tier_screen_belongs_to_the_tier()
        {
            var tiers = new DataTable();
            tiers.Columns.Add("BPT_ID", typeof(object));
            var tier = new BlueprintTier_Row(tiers) { BPT_ID = 9 };
            var loaded = new SP_DataTable { ConnectionObject = new ConnectionMsSql() };
            loaded.Columns.Add("CON_ID", typeof(int));
            loaded.Columns.Add("BPT_ID", typeof(int));
            var contacts = new Contact_Table(loaded);
            var manager = (FormBlueprintTierManager)FormatterServices.GetUninitializedObject(typeof(FormBlueprintTierManager));
            typeof(FormBlueprintTierManager).GetField("bptRow", Private).SetValue(manager, tier);
            typeof(FormBlueprintTierManager).GetField("cnctTable", Private).SetValue(manager, contacts);
            var e = new AddingNewEventArgs();

            typeof(FormBlueprintTierManager).GetMethod("AddingNew_Contact", Private).Invoke(manager, new object[] { contacts, e });

            var added = Assert.IsType<Contact_Row>(e.NewObject);
            Assert.Equal(9, added.BPT_ID);
        }
    }
}
