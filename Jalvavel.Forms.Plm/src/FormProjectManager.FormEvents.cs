/*
 * Handles events for the project manager form. Contact links are created and removed while each
 * contact's NB_COM usage counter is kept in step. A contract change reopens the project from the
 * handler's result, and material and profile equivalences are loaded into their editors and
 * registered with SpDatabase. Locks are taken on the contract and then on the selected-item key,
 * and bound property changes are answered by pruning addresses and contacts of a previous
 * customer. Most handlers share projectRow, contractRow, the address and contact tables, the two
 * equivalence tables and externalProjectTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data;
using NormeLin.Base.Address;
using NormeLin.Base.Contact;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Contact;
using NormeLin.Base.Project_Address;
using NormeLin.Base.Equivalence;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm {
    public partial class FormProjectManager : FormStandardManager<FormProject>, ElnoRa.Data.ILockField
    {
        /// <summary>
        /// Uses the contact passed in e.ContactRow or, when none is given, creates a new contact
        /// for the project's customer. It then builds a Project_Contact link row carrying the
        /// project COM_ID and the contact CON_ID, adds it to projectContactTable and returns it
        /// through e.LinkedContactRow.
        /// </summary>
        private void OnNewContactNeeded(object sender, ElnoRa.Data.NewContactNeededEventArgs e)
        {
            Contact_Row contactRow = null;
            if (e.ContactRow == null)
            {
                contactRow = new Contact_Row(contactTable.GetTable());
                contactRow.CLI_ID = this.projectRow.CLI_ID;
                contactTable.NewRow(contactRow);

            }
            else
            {
                contactRow = (Contact_Row)e.ContactRow;
            }
            var projectContactRow = new Project_Contact_Row(projectContactTable.GetTable());
            projectContactRow.COM_ID = projectRow.COM_ID;
            projectContactRow.CON_ID = contactRow.CON_ID;
            if (contactRow != null)
            {
                // NB_COM counts how many project links use this contact; it is read with 0 as the
                // fallback, so a new contact goes from 0 to 1. OnRemoveContactNeeded does the
                // matching decrement.
                contactRow.NB_COM = contactRow.NB_COM.ToInt32(0) + 1;

                projectContactRow.SetContactRow(contactRow);
            }


            projectContactTable.NewRow(projectContactRow);
            e.LinkedContactRow = projectContactRow;
        }
        /// <summary>
        /// Undoes OnNewContactNeeded: it removes the link row and lowers the contact's NB_COM by
        /// one. When e.LinkedContactRow is null nothing happens, and the counter is only touched
        /// when e.ContactRow is also supplied.
        /// </summary>
        private void OnRemoveContactNeeded(object sender, ElnoRa.Data.RemoveContactNeededEventArgs e)
        {
            if (e.LinkedContactRow != null)
            {
                this.projectContactTable.Remove((Project_Contact_Row)e.LinkedContactRow);
                if(e.ContactRow != null)
                    e.ContactRow.NB_COM = e.ContactRow.NB_COM.ToInt32(0) - 1;

            }
        }
        private void dbstbSuite_SelectedValueChanged(object sender, EventArgs e)
        {
            // Changing the selection in the Suite box resets the project's transmittal numbering
            // pattern to the value from Param.
            this.projectRow.COM_TTL_NUM_PATTERN = Param.TransmittalNumberPattern;
        }
        #region Evenements exposes
        /// <summary>
        /// Runs only when a handler is attached, a project is loaded and Param.Contract is on. The
        /// handler receives the current contract (box text and integer key) and company (project
        /// name and COM_ID), and must fill ResultTable and Project in the event args.
        /// </summary>
        protected virtual void OnContractChanged()
        {
            if (ContractChanged != null && this.projectRow != null && Param.Contract)
            {
                var currentContract = new Element(this.Form.dbstbContract.Text, ProjectGuid.Null, Convert.ToInt32(this.Form.dbstbContract.ValeurCleInt));
                var currentCompany = new Element(this.projectRow.COM_NAM.ToString(), ProjectGuid.Null, Convert.ToInt32(this.projectRow.COM_ID));

                var eventArgs = new ContractChangedEventArgs(currentContract, currentCompany);

                ContractChanged(this, eventArgs);

                // The current project is closed and SpDatabase is emptied before reopening, so the
                // newly opened project's tables are registered without the old ones still being
                // tracked.
                BeforeClose();

                SpDatabase.Clear();

                // The result table from the handler becomes externalProjectTable. When externalProjectTable is set, VerrouContract
                // skips taking the contract lock.
                externalProjectTable = eventArgs.ResultTable;

                // Opens the project the handler chose, by its ID as a string, then runs the usual
                // post-open setup.
                Open(eventArgs.Project.ID.ToString());


                this.AfterOpenAndNew();
            }
        }
        #endregion

        #region Equivalences
        /// <summary>
        /// Rebuilds the material equivalence editor for the current project. The previous table is
        /// unregistered from SpDatabase first, so only the freshly fetched table is tracked once it
        /// is re-added at the end. A wait cursor and timestamped console lines bracket the load.
        /// </summary>
        private void LoadMaterialEquivalence() {
            this.Form.Cursor = Cursors.WaitCursor;
            Console.WriteLine(string.Format("{0} - Begin Material Eq load", System.DateTime.Now));
            if (SpDatabase.Contains(this.equivalenceTable))
                SpDatabase.Remove(this.equivalenceTable);

            this.equivalenceTable = Equivalence_Factory.GetEquivMaterialForProject(Convert.ToInt32(this.projectRow.COM_ID));
            if (this.equivalenceTable.Count > 0)
	        {
                // Only the first row decides the source for the whole table. A COM_ID on it means
                // project-level equivalences, so the project-scoped material list is used; without
                // a COM_ID the current company's list is used instead.
                if (this.equivalenceTable[0].COM_ID != DBNull.Value)
                {
                    Form.materialUpgradeEditor.MaterialTable = Material_Factory.GetMaterialWithEquivalenceUseInProject(Convert.ToInt32(this.projectRow.COM_ID));
                }
                else
                    Form.materialUpgradeEditor.MaterialTable = Material_Factory.GetMaterialWithEquivalenceUse(CurrentCompany.ID);
	        }
            else
            {
                // With no equivalences at all, the project-scoped material list is loaded.
                Form.materialUpgradeEditor.MaterialTable = Material_Factory.GetMaterialWithEquivalenceUseInProject(Convert.ToInt32(this.projectRow.COM_ID));
            }

            Form.materialUpgradeEditor.EquivalenceTable = this.equivalenceTable;
            Form.materialUpgradeEditor.LoadEditor();
            SpDatabase.Add(this.equivalenceTable);
            Console.WriteLine(string.Format("{0} - End Material Eq load", System.DateTime.Now));
            this.Form.Cursor = Cursors.Default;
        }

         /// <summary>
         /// Follows the same steps as LoadMaterialEquivalence, but for profiles, using
         /// secondEquivalenceTable and profileUpgradeEditor. The company-level profile query is
         /// given an empty string as its second argument.
         /// </summary>
         private void LoadProfileEquivalence() {
            this.Form.Cursor = Cursors.WaitCursor;
            Console.WriteLine(string.Format("{0} - Begin Profile Eq load", System.DateTime.Now));
            if (SpDatabase.Contains(this.secondEquivalenceTable))
                SpDatabase.Remove(this.secondEquivalenceTable);

            this.secondEquivalenceTable = Equivalence_Factory.GetEquivProfileForProject(Convert.ToInt32(this.projectRow.COM_ID));
            if (this.secondEquivalenceTable.Count > 0)
            {
                if (this.secondEquivalenceTable[0].COM_ID != DBNull.Value)
                {
                    Form.profileUpgradeEditor.ProfileTable = Profile_Factory.GetProfileWithEquivalenceUseInProject(Convert.ToInt32(this.projectRow.COM_ID));
                }
                else
                    Form.profileUpgradeEditor.ProfileTable = Profile_Factory.GetProfileWithEquivalenceUse(CurrentCompany.ID, string.Empty);
            }
            else
            {
                Form.profileUpgradeEditor.ProfileTable = Profile_Factory.GetProfileWithEquivalenceUseInProject(Convert.ToInt32(this.projectRow.COM_ID));
            }


            Form.profileUpgradeEditor.EquivalenceTable = this.secondEquivalenceTable;
            Form.profileUpgradeEditor.LoadEditor();
            SpDatabase.Add(this.secondEquivalenceTable);
            Console.WriteLine(string.Format("{0} - End Profile Eq load", System.DateTime.Now));
            this.Form.Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Takes a standard lock on the project's contract, stored in projectLock, only when there
        /// is no externalProjectTable and Param.Contract is on. If that lock is refused, Verrou
        /// becomes ReadOnly and no further lock is taken.
        /// </summary>
        private void VerrouContract()
        {
             LockKey lockKey = default(LockKey);
            bool hasContract = true;
            if (externalProjectTable == null && Param.Contract)
            {
                var key = LockKey.Key(projectRow.CNT_ID.ToString());
                hasContract = LockFonction.AddVerrou(LockType.Standard, this.Name, Resources.FormProjectManager_ObtenirVerrou_Entité___Contrat__0_, key, out projectLock) ==  Verrou.LockOk;
            }
            if (hasContract)
            {
                {
                    // Reached when the contract lock succeeded or was skipped; for example, after
                    // OnContractChanged set externalProjectTable, only this lock is requested. The
                    // key combines the selected contract, project, drawing, assembly and part IDs,
                    // and the result goes into Verrou with the lock in m_Lock.
                    lockKey = LockKey.Key(selectedContract.ToString(), selectedProject.ToString(), selectedDrawing.ToString(), selectedAssembly.ToString(), selectedPart.ToString());
                    Verrou = LockFonction.AddVerrou(base.Name, Resources.FormProjectManager_ObtenirVerrou_Entité___Squelette__0_, lockKey, out m_Lock);
                    return;

                }

            }
            else
            {
                this.Verrou = Verrou.ReadOnly;
            }


        }
        #region Misc Project properties

        /// <summary>
        /// Reacts to bound property changes by property name, so a single event can match at most
        /// one of the branches below.
        /// </summary>
        private void form_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // While afficheContract is set, contract value changes do not copy the project name onto the
            // contract row.
            if (!afficheContract)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    // When the contract box key changes and afficheContract is off, the contract
                    // is renamed after the project.
                    contractRow.CNT_NAM = this.projectRow.COM_NAM;
                }
            }

            // COM_ID changes when the customer is switched, and rows belonging to the old customer
            // are pruned. COM_SHORT_NAM is written only if the project table has that column.
            if (e.PropertyName == "COM_ID")
            {
                if (this.projectTable.GetTable().Columns.Contains("COM_SHORT_NAM"))
                {
                    this.projectRow["COM_SHORT_NAM"] = Form.dbstbClient.Text;
                }


                // Walks backwards so that removing a row does not shift indexes still to be
                // visited. Rows with a null CLI_ID are kept, and CLI_IDs that cannot be converted
                // compare as -1.
                for (int index = this.projectAddressTable.Count - 1; index >= 0; --index)
                {
                    if (!CompareFunctions.NullOrDbNull(projectAddressTable[index].CLI_ID)
                        && projectAddressTable[index].CLI_ID.ToInt32(-1) != this.projectRow.CLI_ID.ToInt32(-1))
                    {
                        projectAddressTable.Remove(projectAddressTable[index]);
                    }
                }


                // Linked addresses that are not company addresses are removed. Each removed row is
                // then flagged with SkipSaving.
                for (int index = this.addressTable.Count - 1; index >= 0; --index)
                {
                    if (!CompareFunctions.NullOrDbNull(addressTable[index].ADR_LNK_ID))
                    {
                        if (!addressTable[index].IsCompany)
                        {
                            Address_Row addressRow = addressTable[index];
                            addressTable.Remove(addressRow);
                            addressRow.SkipSaving = true;
                        }
                    }
                }

                // Adds the new customer's addresses; a missing CLI_ID is passed as -1.
                addressTable.AddRowFromTable(Address_Factory.GetCustomerAddress(this.projectRow.CLI_ID.ToInt32(-1)), false, null);

                if (this.contactTable != null)
                {
                    if (this.projectContactTable != null)
                    {
                        // Removes contact links whose CLI_ID differs from the new customer, again
                        // backwards, then refilters the visible contacts. This step runs only when
                        // both contact tables exist.
                        for (int index = this.projectContactTable.Count - 1; index >= 0; --index)
                        {
                            if (!this.projectContactTable[index].CLI_ID.IsNullOrDbNull() && this.projectContactTable[index].CLI_ID.ToInt32(-1) != this.projectRow.CLI_ID.ToInt32(-1))
                            {
                                projectContactTable.Remove(projectContactTable[index]);
                            }
                        }
                        FilterContacts();
                    }

                }

            }

            if (e.PropertyName == "COM_NAM")
            {
                if (this.projectTable.GetTable().Columns.Contains("COM_SHORT_NAM"))
                {
                    // COM_SHORT_NAM is also written from the COM_ID branch, using the client box
                    // text, so whichever of the two properties changed last sets its value.
                    this.projectRow["COM_SHORT_NAM"] = Form.dbstbTypeAffaire.Text;
                }
            }


            if (e.PropertyName == "COM_DWG_QTY")
            {
                // The remaining branches refresh dependent limits, dates, database path, image or
                // files when their source field changes.
                UpdateMaxNesting();
            }
            if (e.PropertyName == "COM_DUE_DAT")
            {
                UpdateMaxNestingDate();
            }
            if (e.PropertyName == "COM_BEG_DAT")
            {
                UpdateMinNestingDate();
            }
            if (e.PropertyName == "COM_DTB_PAT")
            {
                RefreshDtb();
            }
            if (e.PropertyName == "COM_IMA_PAT")
            {
                LoadProjectImage();
            }
            if (e.PropertyName == "COM_REP_PAT")
            {
                LoadProjectFiles(false);
            }
            if (e.PropertyName == "CTG_ID")
            {
                if (this.projectTable.GetTable().Columns.Contains("COM_ITM_CAT"))
                {
                    // COM_ITM_CAT holds the category's display text and is written only if that
                    // column exists.
                    this.projectRow["COM_ITM_CAT"] = Form.dbstbProjectCategory.Text;
                }

            }
        }

        private void ProjectRow_SPRowInsertInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            // When the project row is inserted, it takes the contract's CNT_ID from contractRow.
            this.projectRow.CNT_ID = contractRow.CNT_ID;
        }

        private void Project_Equivalence_SPRowInsertInDatabase(object sender , SPRowInsertInDatabaseEventArgs e)
        {
            // Equivalence rows are stamped with the project COM_ID only once that ID is non-zero.
            // The material table is stamped when its first row has a CPY_ID, and the profile table
            // when its first row has a COM_ID.
            if (Convert.ToInt32(this.projectRow.COM_ID.ToString()) != 0)
            {
                Equivalence_Table testTable;

                testTable = this.equivalenceTable;
                if (testTable != null && testTable.Count > 0 && this.equivalenceTable[0].CPY_ID != DBNull.Value)
                {
                    foreach (Equivalence_Row row in equivalenceTable)
                    {
                        row.COM_ID = projectRow.COM_ID;
                    }
                }

                testTable = this.secondEquivalenceTable;
                if (testTable != null && testTable.Count > 0 && this.secondEquivalenceTable[0].COM_ID != DBNull.Value)
                {
                    foreach (Equivalence_Row row in secondEquivalenceTable)
                    {
                        row.COM_ID = projectRow.COM_ID;
                    }
                }
            }
            // SelectedProject is updated on every insert, even when no equivalence row was
            // stamped.
            SelectedProject = Convert.ToInt32(this.projectRow.COM_ID.ToString());
        }
        #endregion
    }
}
