/*
 * Drives a wizard that imports Active Directory user accounts into the application's user table.
 * Load pre-fills the domain box, and the first page's Next handler connects to the chosen domain,
 * storing the Domain and its root DirectoryEntry in fields. Every later step reads those fields:
 * the users page builds an organizational-unit tree and lists user accounts, optionally narrowed
 * by the selected unit and by logins already in the table. The import page then hands the checked
 * items to a BackgroundWorker, which matches or creates user rows, reports progress, and saves the
 * database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Users;
using MessageBox = ElnoRa.Data.MessageBox;
using Node = DevComponents.AdvTree.Node;
using ValvoNia.Base;
using Jalvavel.Forms.Base.Properties;
using Math = System.Math;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Base
{
	using Resources = Jalvavel.Forms.Base.Properties.Resources;

	public sealed partial class FormImportAdUsersManager : FormManager<FormImportAdUsers>
	{
		/// <summary>
		/// Takes the table that the import both reads from (for existing logins and matches) and
		/// writes to; a null table throws ArgumentNullException.
		/// </summary>
		public FormImportAdUsersManager(Users_Table usersTable)
		{
			if (usersTable == null)
			{
				throw new ArgumentNullException();
			}

			this.usersTable = usersTable;
            filterName = string.Empty;
			// The credential fields start in the same enabled state that chbUser_CheckedChanged
			// later keeps in sync, so the first display is consistent before any click.
			form.tbUser.Enabled = form.chbUser.Checked;
			form.tbPassword.Enabled = form.chbUser.Checked;
			form.chbDisplayPassword.Enabled = form.chbUser.Checked;
			form.tbPassword.UseSystemPasswordChar = !form.chbDisplayPassword.Checked;
			SetTradControlException(form.wizardControl.Controls[1].Controls[3]);
			SetTradControlException(form.wizardControl.Controls[1].Controls[0]);
		}

        readonly Users_Table usersTable;
        /// <summary>
        /// Set only by wpSelectLdap_NextButtonClick, and reset to null there when connecting fails;
        /// its Name becomes USR_AD on imported rows.
        /// </summary>
        Domain domain;
        /// <summary>
        /// Root of every directory search; while it is null, GetOu does nothing and GetUsers only
        /// clears the list.
        /// </summary>
        DirectoryEntry directoryEntry;
        Ou rootOu;
        /// <summary>
        /// Empty means no unit filter; otherwise GetUsers keeps only accounts whose
        /// distinguishedName contains this text.
        /// </summary>
        string filterName;

        protected override void HandleEvents()
		{
			base.HandleEvents();

			form.tbDomainValidator.ValidateValue += tbDomainValidator_ValidateValue;
			form.wpImport.BeforePageDisplayed += wpImport_BeforePageDisplayed;
			form.tbPasswordValidator.ValidateValue += tbPasswordValidator_ValidateValue;
			form.bgwImport.ProgressChanged += bgwImport_ProgressChanged;
			form.tbUserValidator.ValidateValue += tbUserValidator_ValidateValue;
			form.chbExistingContact.CheckedChanged += chbExistingContact_CheckedChanged;
			form.wpImport.FinishButtonClick += wpImport_FinishButtonClick;
			form.bgwImport.RunWorkerCompleted += bgwImport_RunWorkerCompleted;
			form.chbDisplayPassword.CheckedChanged += chbDisplayPassword_CheckedChanged;
			form.wpSelectLdap.NextButtonClick += wpSelectLdap_NextButtonClick;
			form.chbUser.CheckedChanged += chbUser_CheckedChanged;
			form.cbtOuFilter.SelectionChanged += cbtOuFilter_SelectionChanged;
			form.bgwImport.DoWork += bgwImport_DoWork;
			form.lvUsers.RefreshList += lvUsers_RefreshList;
			form.wpSelectLdap.BeforePageDisplayed += wpSelectLdap_BeforePageDisplayed;
			form.wpSelectUsers.BeforePageDisplayed += wpSelectUsers_BeforePageDisplayed;
			form.lvUsers.ListView.ItemChecked += ListView_ItemChecked;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			form.tbDomainValidator.ValidateValue -= tbDomainValidator_ValidateValue;
			form.wpImport.BeforePageDisplayed -= wpImport_BeforePageDisplayed;
			form.tbPasswordValidator.ValidateValue -= tbPasswordValidator_ValidateValue;
			form.bgwImport.ProgressChanged -= bgwImport_ProgressChanged;
			form.tbUserValidator.ValidateValue -= tbUserValidator_ValidateValue;
			form.chbExistingContact.CheckedChanged -= chbExistingContact_CheckedChanged;
			form.wpImport.FinishButtonClick -= wpImport_FinishButtonClick;
			form.bgwImport.RunWorkerCompleted -= bgwImport_RunWorkerCompleted;
			form.chbDisplayPassword.CheckedChanged -= chbDisplayPassword_CheckedChanged;
			form.wpSelectLdap.NextButtonClick -= wpSelectLdap_NextButtonClick;
			form.chbUser.CheckedChanged -= chbUser_CheckedChanged;
			form.cbtOuFilter.SelectionChanged -= cbtOuFilter_SelectionChanged;
			form.bgwImport.DoWork -= bgwImport_DoWork;
			form.lvUsers.RefreshList -= lvUsers_RefreshList;
			form.wpSelectLdap.BeforePageDisplayed -= wpSelectLdap_BeforePageDisplayed;
			form.wpSelectUsers.BeforePageDisplayed -= wpSelectUsers_BeforePageDisplayed;
			form.lvUsers.ListView.ItemChecked -= ListView_ItemChecked;
		}

		public override void Load()
		{
			base.Load();

			// Every failure here is swallowed, so on a machine outside a domain the wizard opens
			// with an empty domain box and no suggestions.
			Domain activeDirectoryDomain = null;
			try
			{
				activeDirectoryDomain = Domain.GetCurrentDomain();

				if (activeDirectoryDomain != null)
				{
					form.tbDomain.Text = activeDirectoryDomain.Name;
				}

				foreach (Domain domain in activeDirectoryDomain.Forest.Domains)
				{
					// Each forest domain is disposed right after its name is added to the
					// autocomplete list; the current domain is disposed in the finally block.
					using (domain)
						form.tbDomain.AutoCompleteCustomSource.Add(domain.Name);
				}
			}
			catch
			{
				// ignored
			}
			finally
			{
				activeDirectoryDomain?.Dispose();
			}

			form.wizardControl.BackButtonText = string.Format(Language._Back, Traduction.TradWord(eTradWord.LastWord));
			form.wizardControl.NextButtonText = string.Format(Language._Next, Traduction.TradWord(eTradWord.Next));
		}

		void chbExistingContact_CheckedChanged(object sender, EventArgs e)
		{
			GetUsers();
		}

		void cbtOuFilter_SelectionChanged(object sender, AdvTreeNodeEventArgs e)
		{
			// Nodes without an Ou key are ignored here.
			if (e.Node?.DataKey is Ou ou)
			{
				filterName = ou.FilterString();

				GetUsers();
			}
		}

		/// <summary>
		/// Rebuilds the unit tree from scratch on each call, discarding the previous rootOu and
		/// tree nodes; the root Ou is created without a name.
		/// </summary>
		void GetOu()
		{
			if (directoryEntry != null)
			{
				using (DirectorySearcher searcher = new DirectorySearcher(directoryEntry))
				{
					rootOu = new Ou();
					GetOu(searcher, directoryEntry, rootOu);
				}

				form.cbtOuFilter.Nodes.Clear();
				GetNode(form.cbtOuFilter.Nodes, rootOu);
			}
		}

		/// <summary>
		/// Walks the directory depth-first: each level is a one-level search for organizational
		/// units, and the same searcher is pointed at each child before recursing. A unit's Name is
		/// its ADsPath, and a child is attached to its parent only after its own subtree is
		/// complete; entries without an ADsPath are skipped.
		/// </summary>
		void GetOu(DirectorySearcher searcher, DirectoryEntry rootDirectoryEntry, Ou ou)
		{
			searcher.SearchRoot = rootDirectoryEntry;
			searcher.SearchScope = SearchScope.OneLevel;
			searcher.Filter = "(objectClass=organizationalUnit)";
			searcher.PageSize = 1000;

			using (SearchResultCollection results = searcher.FindAll())
			{
				foreach (SearchResult result in results)
				{
					DirectoryEntry tempDirEntry = result.GetDirectoryEntry();

					if (tempDirEntry.Properties[Design.adsPath].Value != null)
					{
						Ou newOu = new Ou()
						{
							Name = tempDirEntry.Properties[Design.adsPath].Value.ToString()
						};

						GetOu(searcher, tempDirEntry, newOu);

						newOu.Parent = ou;
						ou.Children.Add(newOu);
					}

					// Disposed only after the recursive call, because the child search uses this
					// entry as its root.
					tempDirEntry.Dispose();
				}
			}
		}

		void GetNode(NodeCollection nodes, Ou ou)
		{
			Node node = new Node(ou.Name);

			// Every unit gets a DataKey, so selecting any unit in the tree changes the filter.
			node.DataKey = ou;

			if (ou.Children.Count > 0)
			{
				foreach (Ou sChildOu in ou.Children)
				{
					GetNode(node.Nodes, sChildOu);
				}

				node.Expanded = true;
			}

			nodes.Add(node);
		}

		/// <summary>
		/// Re-queries the whole domain on every call, searching below the root entry for objects of
		/// class user. Accounts without a userPrincipalName are dropped, since that value becomes
		/// both the list text and the imported login.
		/// </summary>
		void GetUsers()
		{
			form.lvUsers.ListView.Items.Clear();
						
			if (directoryEntry != null)
			{
				List<ListViewItem> listViewItems = new List<ListViewItem>();
				
				using (DirectorySearcher searcher = new DirectorySearcher(directoryEntry))
				{
					searcher.Filter = "(objectClass=user)";
					searcher.PageSize = 1000;

					using (SearchResultCollection results = searcher.FindAll())
					{
						foreach (SearchResult sr in results)
						{
							DirectoryEntry userDirEntry = sr.GetDirectoryEntry();

							if (userDirEntry.Properties[Design.userPrincipalName].Value != null)
							{
                                // With the option checked, an account is hidden if its
                                // userPrincipalName equals an existing login, matching what the
                                // import writes as the login.
                                if (form.chbExistingContact.Checked && usersTable.Any(u => u.USR_LOG.ToString() == userDirEntry.Properties[Design.userPrincipalName].Value.ToString().Trim()))
								{
									continue;
								}

								if (!string.IsNullOrEmpty(filterName))
								{
									if (!userDirEntry.Properties[Design.distinguishedName].Value.ToString().Contains(filterName))
									{
										continue;
									}
								}

								ListViewItem item = new ListViewItem(userDirEntry.Properties[Design.userPrincipalName].Value.ToString());
								item.SubItems.Add(new ListViewItem.ListViewSubItem(item, String.Format(" {0}", userDirEntry.Properties[Design.sn].Value)));
								item.SubItems.Add(new ListViewItem.ListViewSubItem(item, String.Format(" {0}", userDirEntry.Properties[Design.displayName].Value)));
								item.SubItems.Add(new ListViewItem.ListViewSubItem(item, String.Format(" {0}", userDirEntry.Properties[Design.mail].Value)));
								// The import reads the account back from this Tag, so each list
								// item carries its own DirectoryEntry into bgwImport_DoWork.
								item.Tag = userDirEntry;
								
								listViewItems.Add(item);
							}
						}
					}
				}

				// Items are collected first and added in order of their principal name, so the
				// list is alphabetical regardless of the order in which the search returns them.
				foreach (ListViewItem item in listViewItems.OrderBy(i => i.Text))
				{
					form.lvUsers.ListView.Items.Add(item);
				}
			}
		}

		void chbDisplayPassword_CheckedChanged(object sender, EventArgs e)
		{
			form.tbPassword.UseSystemPasswordChar = !form.chbDisplayPassword.Checked;
		}

		void chbUser_CheckedChanged(object sender, EventArgs e)
		{
			form.tbUser.Enabled = form.chbUser.Checked;
			form.tbPassword.Enabled = form.chbUser.Checked;
			form.chbDisplayPassword.Enabled = form.chbUser.Checked;
		}

		/// <summary>
		/// Runs when the user leaves the connection page. Setting e.Cancel keeps the wizard on this
		/// page, both when validation fails and when the domain cannot be reached; in both cases
		/// domain and directoryEntry are cleared so no stale connection survives.
		/// </summary>
		void wpSelectLdap_NextButtonClick(object sender, CancelEventArgs e)
		{
			if (form.superValidator1.Validate())
			{
				DirectoryContext directoryContext = null;

				// When the current-user option is checked, the context carries no credentials;
				// typed credentials are used only when chbUser is checked instead.
				if (form.chbCurrentUser.Checked)
				{
					directoryContext = new DirectoryContext(DirectoryContextType.Domain, form.tbDomain.Text);
                }
                else if (form.chbUser.Checked)
				{
					directoryContext = new DirectoryContext(DirectoryContextType.Domain, form.tbDomain.Text, form.tbUser.Text, form.tbPassword.Text);
				}

				try
				{
					domain = Domain.GetDomain(directoryContext);

					directoryEntry = domain.GetDirectoryEntry();
				}
				catch (Exception exception)
				{
					domain = null;
					directoryEntry = null;
					e.Cancel = true;
					MessageBox.Show(exception);
				}
			}
			else
			{
				domain = null;
				directoryEntry = null;
				e.Cancel = true;
			}
		}

		void wpSelectLdap_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
		{
			form.wizardControl.BackButtonText = string.Format(Language._Back, Traduction.TradWord(eTradWord.Back));
			form.wizardControl.NextButtonText = string.Format(Language._Next, Traduction.TradWord(eTradWord.Search));
		}

		void wpSelectUsers_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
		{
			form.wizardControl.BackButtonText = string.Format(Language._Back, Traduction.TradWord(eTradWord.Search));

            form.wizardControl.NextButtonText = string.Format(Language._Next, Traduction.TradWord(eTradWord.OU));
            // Next stays disabled until ListView_ItemChecked sees at least one checked account.
            form.wpSelectUsers.NextButtonEnabled = eWizardButtonState.False;

            // The tree is rebuilt each time this page appears, but filterName keeps its last value
            // until another unit is selected.
            GetOu();
        }

		void wpImport_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
		{
			// All buttons are locked while the worker runs; bgwImport_RunWorkerCompleted later
			// unlocks Next on success or Cancel on error.
			form.wpImport.CancelButtonEnabled = eWizardButtonState.False;
			form.wpImport.BackButtonEnabled = eWizardButtonState.False;
			form.wpImport.NextButtonEnabled = eWizardButtonState.False;

			// The live CheckedItems collection is passed as the worker argument, and the worker
			// reads it back through MultiThreading.InvokeMethod.
			form.bgwImport.RunWorkerAsync(form.lvUsers.ListView.CheckedItems);
		}

		void wpImport_FinishButtonClick(object sender, CancelEventArgs e)
		{
			form.DialogResult = DialogResult.OK;
		}

		void lvUsers_RefreshList(object sender, EventArgs e)
		{
			GetUsers();
		}

		void ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (form.lvUsers.ListView.CheckedItems.Count > 0)
			{
				form.wpSelectUsers.NextButtonEnabled = eWizardButtonState.Auto;
			}
			else
			{
				form.wpSelectUsers.NextButtonEnabled = eWizardButtonState.False;
            }
        }

		/// <summary>
		/// Each account is matched first by domain name plus directory GUID. A match updates the
		/// existing row. Without a match, a new row is filled and added, unless another row already
		/// holds the same login; in that case the account is skipped and no row is written.
		/// </summary>
		void bgwImport_DoWork(object sender, DoWorkEventArgs e)
		{
            int lastPercentage = 0;
            int treatedCount = 0;
            int count = 0;

			ListView.CheckedListViewItemCollection checkedListViewItemCollection = e.Argument as ListView.CheckedListViewItemCollection;

			// With zero checked items, the loop below never runs, so the percentage division is
			// never reached.
			MultiThreading.InvokeMethod(form, () => { count = checkedListViewItemCollection.Count; });

			for (int i = 0; i < count; i++)
			{
				MultiThreading.InvokeMethod(form, () =>
				{
					DirectoryEntry userDirEntry = checkedListViewItemCollection[i].Tag as DirectoryEntry;
					string value = userDirEntry.Properties[Design.userPrincipalName].Value.ToString().Trim();
					bool isNewRow = false;
					bool loginAlreadyUsed = false;
					Users_Row row;

					// Values pass through StringFunctions.StringToRowFilter before being placed
					// inside the quoted row-filter literals.
					DataRow[] dataRows = usersTable.SelectDataRows(string.Format("USR_AD = '{0}' AND USR_AD_GUID = '{1}'", StringFunctions.StringToRowFilter(domain.Name), StringFunctions.StringToRowFilter(userDirEntry.Guid.ToString())));

					if (dataRows.Length == 0)
					{
						dataRows = usersTable.SelectDataRows(string.Format("USR_LOG = '{0}'", StringFunctions.StringToRowFilter(value)));

						if (dataRows.Length != 0)
						{
							loginAlreadyUsed = true;
						}

						isNewRow = true;
						row = new Users_Row(usersTable.GetTable());
					}
					else
					{
						row = dataRows[0].ToSpRow<Users_Row>();
					}

					if (!loginAlreadyUsed)
					{
						// A matched row has its login overwritten with the account's current
						// principal name. Surname and given name change only when the directory
						// holds a value, so an empty directory field never blanks an existing
						// name.
						row.USR_LOG = value;

						if (userDirEntry.Properties[Design.sn].Value != null)
						{
							row.USR_NAM = userDirEntry.Properties[Design.sn].Value.ToString();
						}

						if (userDirEntry.Properties[Design.givenName].Value != null)
						{
							row.USR_FNM = userDirEntry.Properties[Design.givenName].Value.ToString();
						}

						row.USR_AD = domain.Name;
						row.USR_AD_GUID = userDirEntry.Guid.ToString();

						if (isNewRow)
						{
							usersTable.NewRow(row);
						}
					}
				});

				treatedCount++;

				// Progress is reported only when the rounded percentage changes. With 3 items it
				// reports 33, 67 and 100; with 300 items the first item rounds to 0, equals
				// lastPercentage and is not reported, and the second reports 1.
				int percentage = (int) Math.Round(((double) treatedCount / (double) count) * 100.0);

				if (lastPercentage != percentage)
				{
					lastPercentage = percentage;
					form.bgwImport.ReportProgress(lastPercentage);
				}
			}

			// -1 tells bgwImport_ProgressChanged to switch the bar to marquee while the save runs,
			// which has no measurable progress; 100 restores the full bar afterwards.
			form.bgwImport.ReportProgress(-1);

		    usersTable.Database.Save(null);
            form.bgwImport.ReportProgress(100);
        }

		/// <summary>
		/// Non-negative values are real percentages and are shown as a filled bar with text; any
		/// negative value means indeterminate work.
		/// </summary>
		void bgwImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (e.ProgressPercentage >= 0)
			{
				form.pbImport.ProgressType = eProgressItemType.Standard;
				form.pbImport.Value = e.ProgressPercentage;
                form.pbImport.Text = string.Format(Resources.ItemsTreated, e.ProgressPercentage);
            }
            else
			{
                form.pbImport.ProgressType = eProgressItemType.Marquee;
				form.pbImport.Value = 0;
				form.pbImport.Text = string.Empty;
			}
		}

		void bgwImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// After an error only Cancel is re-enabled, so the wizard cannot reach Finish and
			// return DialogResult.OK.
			if (e.Error != null)
			{
				form.pbImport.Text = string.Empty;
				form.wpImport.CancelButtonEnabled = eWizardButtonState.Auto;
				MessageBox.Show(e.Error);
				return;
			}

			form.pbImport.Text = Traduction.TradWord(eTradWord.Over);
			form.wpImport.NextButtonEnabled = eWizardButtonState.Auto;
		}

		void tbUserValidator_ValidateValue(object sender, DevComponents.DotNetBar.Validator.ValidateValueEventArgs e)
		{
			// && binds tighter than ||, so the user box is valid in current-user mode, or in
			// explicit mode when it is non-empty; with neither option checked it is invalid.
			e.IsValid = form.chbCurrentUser.Checked || form.chbUser.Checked && !string.IsNullOrEmpty(form.tbUser.Text);
		}

		void tbPasswordValidator_ValidateValue(object sender, DevComponents.DotNetBar.Validator.ValidateValueEventArgs e)
		{
			// Same rule as the user validator, applied to the password box, so the credential
			// fields are validated together.
			e.IsValid = form.chbCurrentUser.Checked || form.chbUser.Checked && !string.IsNullOrEmpty(form.tbPassword.Text);
		}

		void tbDomainValidator_ValidateValue(object sender, DevComponents.DotNetBar.Validator.ValidateValueEventArgs e)
		{
			e.IsValid = !string.IsNullOrEmpty(form.tbDomain.Text);
		}
	}
}
