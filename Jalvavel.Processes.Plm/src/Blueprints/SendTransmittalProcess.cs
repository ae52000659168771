/*
 * Sends a transmittal or rebuilds its documents. OnRun stamps the send details, brings the
 * recipient rows in line with the given contact list and saves, then writes the generated
 * documents into a folder. If no document failed, it also marks the transmittal and its actions as
 * sent. SendTransmittalArgs holds the inputs; its short constructor sets Regen, which skips the
 * stamping, the recipient sync and the status change, so that only files are rewritten.
 * EmailContactList keys contacts by ConId, and both the recipient lookup and the removal of stale
 * recipients depend on that key.
 */
using System;
using System.Collections.Generic;
using NormeLin.Plm.Transmittal;
using ValvoNia.Base.Enums;
using NormeLin.Plm.TransmittalAction;
using NormeLin.Plm.TransmittalRecipient;
using ValvoNia.Base.Extensions;
using System.IO;
using System.Linq;

namespace Jalvavel.Processes.Plm.Blueprints
{
    public class SendTransmittalProcess : ApplicationProcess<SendTransmittalArgs, object>
    {
        public override string Name => abc.lch(170845);

        public SendTransmittalProcess() {


        }


        protected override void OnRun(RunParam<SendTransmittalArgs, object> param)
        {
            // A transmittal whose status is anything but Edit has already been sent; only a
            // regeneration may run on it again.
            if (param.Args.TransmittalRow.TTL_STA.ToEnumType(TransmittalStatus.Edit) != TransmittalStatus.Edit && !param.Args.Regen) return;


            Transmittal_Table ttlTable = (Transmittal_Table)param.Args.TransmittalRow.Table;
            Transmittal_Row ttlRow = param.Args.TransmittalRow;

            if (!param.Args.Regen)
            {
                // The sent date, comment and response date are written only on a first send; a
                // regeneration keeps the stored values.
                ttlRow.TTL_SENT_DATE = DateTime.Now;
                ttlRow.TTL_SENT_CMT = param.Args.Message;
                // A DateTime.MinValue expected date means no date was chosen, so the column gets
                // DBNull; the object cast gives both branches of the conditional one type.
                ttlRow.TTL_RESP_BY_DATE = param.Args.ExpectedDate > DateTime.MinValue ? param.Args.ExpectedDate : (object)DBNull.Value;
            }

            TransmittalAction_Table ttlActionTable = param.Args.TransmittalRow.GetTransmittalActionTable();

            TransmittalRecipient_Table ttlRecipientTable = TransmittalRecipient_Factory.GetByTtlId(ttlRow.TTL_ID.ToInt32(0));

            string destinationDir = param.Args.DestinationDir;


            // With no destination given, files are written to the user's Personal folder.
            if (string.IsNullOrWhiteSpace(destinationDir)) destinationDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // The action and recipient tables are attached to the database before any edits so
            // that the later Save writes them; regeneration arguments carry no database, so
            // nothing is attached or saved here in that mode.
            if (param.Args.Database != null)
            {
                param.Args.Database.Add(ttlActionTable);
                param.Args.Database.Add(ttlRecipientTable);
            }



            if (!param.Args.Regen)
            {
                //Sync db - when a contact has got removed - update db
                foreach (EmailContact item in param.Args.ContactList)
                {
                    // Recipients are matched by contact id. A matching row only gets its contact
                    // type refreshed, and a contact with no row gets a new row tied to this
                    // transmittal's id.
                    TransmittalRecipient_Row ttlRecipientRow = ttlRecipientTable.FirstOrDefault(r => r.CON_ID.ToInt32(0) == item.ConId);

                    if (ttlRecipientRow == null)
                    {
                        ttlRecipientRow = new TransmittalRecipient_Row(ttlRecipientTable.GetTable());

                        ttlRecipientRow.TTL_ID = ttlRow.TTL_ID;

                        ttlRecipientRow.CON_ID = item.ConId;

                        ttlRecipientRow.TRC_TYP = (int)item.EmailContactType;

                        ttlRecipientTable.NewRow(ttlRecipientRow);
                    }

                    else ttlRecipientRow.TRC_TYP = (int)item.EmailContactType;
                }

                // Rows whose contact id is not a key in the contact list are gathered with ToList
                // before removal, so the table is not changed while the query is still enumerating
                // it. Example: contacts {3, 7} and rows {3, 5} give a new row for 7 and the
                // removal of row 5.
                var toMuchRows = ttlRecipientTable.Where(r => !param.Args.ContactList.Contains(r.CON_ID.ToInt32(0))).ToList();

                if (toMuchRows != null && toMuchRows.Count > 0)
                {
                    foreach (var item in toMuchRows)
                    {
                        ttlRecipientTable.Remove(item);
                    }
                }
            }


            if (param.Args.Database != null)
            {
                param.Args.Database.Save();
            }



            bool hasError = false;

            // When DocType is the enum's zero value, no files are generated and hasError stays
            // false, so a first send still marks everything as sent.
            if (param.Args.DocType != default(TransmittalDocType))
            {
                // The contact list is handed to generation only on a first send; a regeneration
                // passes null.
                List<TransmittalDocGenParam> args = new List<TransmittalDocGenParam>
                {
                    new TransmittalDocGenParam { DocTypeWanted = param.Args.DocType, TransmittalRow = ttlRow, TransmittalActionsTable = ttlActionTable, EmailContacts = param.Args.Regen ? null : param.Args.ContactList }
                };

                


                foreach (TransmittalDoc file in new TransmittalDocGenProcess().Run(args))
                {
                    if (string.IsNullOrWhiteSpace(file.Error))
                    {
                        // FileMode.Create overwrites a file of the same name, so regenerating into
                        // the same folder replaces earlier output.
                        using (FileStream newFile = new FileStream(Path.Combine(destinationDir, file.FileName), FileMode.Create))
                        {
                            // The content is copied into the new file and then disposed. A
                            // document with a non-blank Error is never written and only sets
                            // hasError.
                            file.Content.CopyTo(newFile);

                            file.Content.Dispose();
                        }
                    }
                    else hasError = true;
                }
            }



            // Status and action states change only when every document succeeded, so a failed send
            // can be retried from Edit.
            if (!hasError)
            {
                if (param.Args.Regen == false)
                {
                    ttlRow.TTL_STA = TransmittalStatus.Sent;

                    foreach (TransmittalAction_Row acRow in ttlActionTable)
                    {
                        // Each action row takes the same Sent value as the transmittal, stored as
                        // its integer.
                        acRow.TAC_STA = (int)TransmittalStatus.Sent;
                    }

                    param.Args.Database.Save();
                }
            }
        }
    }

    /// <summary>
    /// A first send uses the full constructor with database, contacts, message and expected date.
    /// The three-argument constructor sets Regen and leaves every other field at its default,
    /// including a null database and contact list.
    /// </summary>
    public class SendTransmittalArgs
    {
        TransmittalDocType _docType = TransmittalDocType.Excel;
        string _message = string.Empty;
        /// <summary>
        /// This default of now remains only in regeneration arguments, where OnRun never reads the
        /// expected date.
        /// </summary>
        DateTime _expectedDate = DateTime.Now;

        string _ttlDestDir = string.Empty;

        NormeLin.SP_Database _database = null;
        NormeLin.Plm.Transmittal.Transmittal_Row _transmittalRow = null;
        NormeLin.Plm.Transmittal.Transmittal_Table _transmittalTable = null;
        NormeLin.Base.Address.Address_Table _addressTable = null;
        NormeLin.Base.Project_Address.Project_Address_Table _projectAddressTable = null;
        //Contacts where to send (all)//
        EmailContactList _contactList = null;




        bool _regen = false;

        public NormeLin.SP_Database Database => _database;
        public NormeLin.Plm.Transmittal.Transmittal_Row TransmittalRow => _transmittalRow;
        public NormeLin.Plm.Transmittal.Transmittal_Table TransmittalTable => _transmittalTable;
        public NormeLin.Base.Address.Address_Table AddressTable => _addressTable;

        public NormeLin.Base.Project_Address.Project_Address_Table ProjectAddressTable => _projectAddressTable;

        public EmailContactList ContactList => _contactList;

        public string Message => _message;

        public DateTime ExpectedDate => _expectedDate;

        public string DestinationDir => _ttlDestDir;

        public bool Regen => _regen;

        public TransmittalDocType DocType => _docType;


        public SendTransmittalArgs(TransmittalDocType docType, NormeLin.SP_Database database, NormeLin.Plm.Transmittal.Transmittal_Table transmittalTable, NormeLin.Plm.Transmittal.Transmittal_Row transmittalRow, NormeLin.Base.Address.Address_Table addressTable, NormeLin.Base.Project_Address.Project_Address_Table projectAddressTable, EmailContactList contactList, string message, DateTime expectedDate, string ttlDestDir)
        {
            _docType = docType;
            _transmittalTable = transmittalTable;
            _database = database;
            _contactList = contactList;
            _transmittalRow = transmittalRow;
            _addressTable = addressTable;
            _projectAddressTable = projectAddressTable;
            _message = message;
            _expectedDate = expectedDate;
            _ttlDestDir = ttlDestDir;
        }

        public SendTransmittalArgs(TransmittalDocType docType, NormeLin.Plm.Transmittal.Transmittal_Row transmittalRow, string ttlDestDir)
        {
            _docType = docType;
            _transmittalRow = transmittalRow;
            _regen = true;
            _ttlDestDir = ttlDestDir;
        }
    }

    public class EmailContact
    {
        /// <summary>
        /// Starts at -1 and is always replaced by the constructor's conId.
        /// </summary>
        int _conId = -1;
        ValvoNia.Base.Enums.EmailContactType _emailContactType;

        public int ConId => _conId;

        public ValvoNia.Base.Enums.EmailContactType EmailContactType => _emailContactType;

        public EmailContact(int conId, ValvoNia.Base.Enums.EmailContactType emailContactType)
        {
            _conId = conId;
            _emailContactType = emailContactType;
        }


    }

    /// <summary>
    /// Contacts are keyed by ConId, so adding a second contact with the same id throws from
    /// KeyedCollection. Contains(int), as used in OnRun, tests by contact id.
    /// </summary>
    public class EmailContactList : System.Collections.ObjectModel.KeyedCollection<int, EmailContact>
    {
        public EmailContactList()
        {


        }

        protected override int GetKeyForItem(EmailContact item)
        {
            // A null contact has no key, so it is rejected instead of being stored.
            if (item == null) throw new ArgumentNullException(abc.lch(170868));

            return item.ConId;
        }


    }

    /// <summary>
    /// One result of document generation: a blank Error means FileName and Content are to be
    /// written; otherwise the entry is counted as a failure and skipped.
    /// </summary>
    public class TransmittalDoc
    {
        TransmittalDocType _docType;
        string _fileName;
        Stream _content;
        string _error;




        public TransmittalDocType DocType { get => _docType; set => _docType = value; }

        public string FileName { get => _fileName; set => _fileName = value; }

        public Stream Content { get => _content; set => _content = value; }

        public string Error { get => _error; set => _error = value; }
    }
}
