/*
 * Sets the enabled and visible state of a stock grid's context-menu actions from the selected rows
 * and the nesting type. It also passes some action clicks on to events and sends the selected rows
 * to _stockTable for priority and purchase changes. OpenNestDorrevikManager opens a multi-bar or
 * single editor as a modal dialog. While the dialog is open, the _readOnly, _selectedPart and
 * _initializing fields are set, and finally blocks reset them. The editor's search boxes build
 * their queries on Enter, and GetProfileRequest reads _readOnly to decide whether the current row
 * of _bsNestdet supplies the profile and treatment ids.
 */
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model;
using System;
using Traduction = ValvoNia.Base.Traduction;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Base.Location;
using NormeLin.Plm.StockView;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class DorrevikExplorer : SpUserControl, SOLVEVANReadOnly
	{
		void ContextMenu_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs args)
		{
			// All flags start false. In non-linear nesting they stay false, and the linear-only
			// items below are hidden.
			bool canExplode = false;
			bool isUnused = false;
			bool isSingleUnused = false;
			bool isLinear = mNestingType==NestingType.Linear;
			StockViewRow[] selectedRows = GetSelectedStockViewRow();
			bool canReset = false;
			// The single-row branch computes every flag. With several rows only isUnused is
			// computed.
			if(isLinear&&normeLinGridView1.SelectedRow.Count==1)
			{
				var row = normeLinGridView1.SelectedRow[0].DataBoundItem as StockViewRow;
				// Reset needs a non-null NST_GUID string and a used quantity of zero.
				canReset=(row!=null&&(row.NST_GUID.ToStringValue(null)!=null)&&row.NST_USED_QTY.ToInt32(0)==0);
				isSingleUnused=(row!=null&&row.NST_USED_QTY.ToInt32(0)==0);
				// Exploding needs more than one bar and the row's own CanExplode check. The explodeButtonEnabledValueRequired
				// handler then has the final say, and without a handler the action stays disabled.
				canExplode=(row!=null&&row.NST_QTY.ToInt32(0)>1&&row.CanExplode());
				if(canExplode)
				{
					if(explodeButtonEnabledValueRequired!=null)
					{
						// The handler receives the NST_ID of the row's NestDorrevikRow and writes
						// its decision back into Enabled.
						ExplodeButtonEnabledValueRequiredEventArgs explodeArgs = new ExplodeButtonEnabledValueRequiredEventArgs(row.NestDorrevikRow.NST_ID.ToInt32(0));
						explodeButtonEnabledValueRequired(this, explodeArgs);
						canExplode=explodeArgs.Enabled;
					}
					else
					{
						canExplode=false;
					}
				}
				isUnused=(row!=null&&row.NST_USED_QTY.ToInt32(0)==0);
			} else if (isLinear&&normeLinGridView1.SelectedRow.Count>0)
			{
				// The selection counts as unused only when no row has a used quantity above zero.
				isUnused = !selectedRows.Any(stockViewRow=>stockViewRow.NST_USED_QTY.ToInt32(0)>0);
			}

			UpdateButton();
			string unlockText = Traduction.TradWord("UNLOCK");
			btnUnLock.ImageIndex=2;
			// The first character is indexed, so the translated word must not be empty. A
			// translation such as "dÉVERROUILLER" is shown as "Déverrouiller".
			btnUnLock.Text=unlockText[0].ToString().ToUpper()+unlockText.Substring(1).ToLower();
			// A lock value below 2 counts as unlocked. One such row in the selection is enough to
			// enable lock, unlock and raboutage, unless _ongoingFilter is set.
			bool hasUnlocked = selectedRows.Any(stockViewRow=>stockViewRow.NST_LCK.ToInt32(0)<2);
			btnLock.Enabled=hasUnlocked&&!_ongoingFilter;
			btnUnLock.Enabled=hasUnlocked&&!_ongoingFilter;
			btnBuildRaboutage.Enabled=hasUnlocked&&!_ongoingFilter;
			// These items appear only in linear nesting, and each one is enabled by the flag
			// computed above.
			buttonItem4.Visible=isLinear;
			buttonItem4.Enabled=canReset;
			buttonItem6.Visible=isLinear;
			buttonItem6.Enabled=isSingleUnused;
			buttonItem5.Visible=isLinear;
			buttonItem5.Enabled=canExplode;
			buttonItem7.Visible=isLinear;
			buttonItem8.Visible=isLinear;
			buttonItem7.Enabled=isUnused;
			buttonItem8.Enabled=isUnused;
			// buttonItem2 only needs at least one selected row.
			buttonItem2.Enabled=(normeLinGridView1.SelectedRow.Count>0);
		}

		void OnFirstActionClick(object sender, EventArgs e)
		{
			// The original sender is passed on. With no subscriber the click does nothing.
			DrafterButtonClick?.Invoke(sender, e);
		}

		void OnSecondActionClick(object sender, EventArgs e)
		{
			explodeButtonClick?.Invoke(sender, e);
		}
		void OnThirdActionClick(object sender, EventArgs e)
		{
			rotationChute90Click?.Invoke(sender, e);
		}
		void OnSetPriority(object sender, EventArgs e)
		{
			// Nothing happens when there is no stock table or no row is selected.
			if(_stockTable!=null&&normeLinGridView1.SelectedRow.Count>0)
			{
				var rows = GetSelectedStockViewRow();
				_stockTable.SetPriority(rows);
			}
		}

		void OnRemovePriorities(object sender, EventArgs e)
		{
			if(_stockTable!=null&&normeLinGridView1.SelectedRow.Count>0)
			{
				var rows = GetSelectedStockViewRow();
				_stockTable.RemovePriorities(rows);
			}
		}

		void OnConvertToPurchase(object sender, EventArgs e)
		{
			if(_stockTable!=null&&normeLinGridView1.SelectedRow.Count>0)
			{
				var rows = GetSelectedStockViewRow();
				_stockTable.ConvertToPurchase(rows);
			}
		}

		/// <summary>
		/// New calls fen.New and NewRaboutage calls AddNewRaboutage. Any other mode opens the
		/// single editor without either call, unless a multi-bar selection exists.
		/// </summary>
		void OpenNestDorrevikManager(ContextMenu mode)
		{
			if(_defaultRow==null)
			{
				// NES_ID is read from _defaultRow further down.
				throw new InvalidOperationException();
			}
			// While the grid is in edit mode, no editor opens.
			if(!normeLinGridView1.EditGrid)
			{
				List<StockItem> multiItems = new List<StockItem>();
				if(mode!=ContextMenu.NewRaboutage)
				{
					// The multi-bar editor is used only when more than one row is selected on the
					// tabItem1 tab. Rows that are cut-to-length, have child rows or have a LNK_ID are
					// left out. If none remain, the single editor opens instead.
					if(tabStrip1.SelectedTab==tabItem1&&normeLinGridView1.SelectedRow.Count>1)
					{
						foreach(DataGridViewRow gridRow in normeLinGridView1.SelectedRow)
						{
							if(gridRow.DataBoundItem is StockItem)
							{
								StockItem item = (StockItem)gridRow.DataBoundItem;
								if(!item.IsCutToLength&&item.ChildRows.Count==0)
								{
									if(item.LNK_ID.IsNullOrDbNull())
									{
										multiItems.Add(item);
									}
								}
							}
						}
					}
				}
				// --- Ouvre le tableau de nestage multi-barres saisi par l'utilisateur
				if(multiItems.Count>0)
				{
					try
					{
						MultiStockItem multiStockItem = new MultiStockItem(multiItems);
						_selectedPart=multiStockItem;
						// With _readOnly set, GetProfileRequest skips the current-row lookup, since
						// several bars are edited at once.
						_readOnly=true;
						_initializing=true;
						using(var frmMulti = new FormNestDorrevikMultiManager(multiStockItem))
						{
							frmMulti.Load();
							// Handlers are attached after Load and detached once ShowDialog
							// returns, before the form is disposed. Profile Leave is not hooked
							// here, so the multi editor applies no profile filter.
							frmMulti.DbstbProfile.Enter+=DbstbProfile_Enter;
							frmMulti.DbstbMaterial.Enter+=DbstbMaterial_Enter;
							frmMulti.DbstbTreatment.Enter+=DbstbTreatment_Enter;
							frmMulti.Nestingtype=mNestingType;
							frmMulti.ShowDialog();
							frmMulti.DbstbTreatment.Enter-=DbstbTreatment_Enter;
							frmMulti.DbstbProfile.Enter-=DbstbProfile_Enter;
							frmMulti.DbstbMaterial.Enter-=DbstbMaterial_Enter;
						}
						// The finally block still runs on this return, which resets the flags. The
						// single editor is not opened.
						return;
					} finally
					{
						_readOnly=false;
						_selectedPart=null;
						_initializing=false;
					}
				}
				try
				{
					// This is switched off while the editor is open and switched back on only
					// after a normal return, because the finally block resets only _initializing.
					_stockTable.DeleteEmptyButtWelding=false;
					_initializing=true;
					using(FormNestDorrevikManager fen = new FormNestDorrevikManager(_bsNestdet, _nextFlag, DefaultStockType))
					{
						fen.Nestingtype=mNestingType;
						fen.SetDroits(normeLinGridView1.Function);
						fen.NesId=Convert.ToInt32(_defaultRow.NES_ID);
						// --- Chargement de la liste des rabouts sélectionnés si besoin

						List<StockItem> rabouts = null;
						// Outside NewRaboutage on tabItem1 with a selection, rabouts stays null
						// when it is passed on.
						if(mode==ContextMenu.NewRaboutage&&tabStrip1.SelectedTab==tabItem1&&normeLinGridView1.SelectedRow.Count>0)
						{
							rabouts=new List<StockItem>();
							foreach(DataGridViewRow gridRow in normeLinGridView1.SelectedRow)
							{
								StockItem item = gridRow.DataBoundItem as StockItem;
								// A rabout must be unlocked (lock below 2), have a positive
								// quantity, not be cut-to-length and have no rab view rows yet.
								if(item!=null&&item.NST_LCK.ToInt32(0)<2&&item.NST_QTY.ToInt32(0)>0)
								{
									if(!item.IsCutToLength)
									{
										if(item.NestDorrevikRabViewRowList==null||item.NestDorrevikRabViewRowList.Count==0)
										{
											rabouts.Add(item);
										}
									}
								}
							}
						}
						fen.StorageTable=_storages;
						fen.LocationTable=LocationTable;
						// --- Chargement et modification
						fen.Load();
						// --- Actions globales
						fen.DbstbMaterial.Enter+=DbstbMaterial_Enter;
						fen.DbstbProfile.Enter+=DbstbProfile_Enter;
						fen.DbstbTreatment.Enter+=DbstbTreatment_Enter;
						// Leave is hooked only in the single editor, so a chosen profile is
						// applied as a filter when the box loses focus.
						fen.DbstbProfile.Leave+=DbstbProfile_Leave;
						if(mode==ContextMenu.New)
						{
							fen.New();
						}
						else if(mode==ContextMenu.NewRaboutage)
						{
							fen.AddNewRaboutage(rabouts);
						}
						fen.ShowDialog();
						fen.DbstbMaterial.Enter-=DbstbMaterial_Enter;
						fen.DbstbProfile.Enter-=DbstbProfile_Enter;
						fen.DbstbTreatment.Enter-=DbstbTreatment_Enter;
						fen.DbstbProfile.Leave-=DbstbProfile_Leave;
					}
					_stockTable.DeleteEmptyButtWelding=true;
				} finally
				{
					_initializing=false;
				}
			}
		}



		void DbstbProfile_Enter(object sender, EventArgs e)
		{
			(sender as DBSearchTextBox).Requete=GetProfileRequest();
		}

		void DbstbProfile_Leave(object sender, EventArgs e)
		{
			// Senders that are not DBSearchTextBox are ignored.
			if(sender is DBSearchTextBox textBox)
			{
				ApplyProfileFilter(textBox.ValeurCle);
			}
		}

		void DbstbTreatment_Enter(object sender, EventArgs e)
		{
			(sender as DBSearchTextBox).Requete=RequestGetTreatmentForIdList();
		}

		void DbstbMaterial_Enter(object sender, EventArgs e)
		{
			(sender as DBSearchTextBox).Requete=RequestGetMaterialForIdList();
		}

		string GetProfileRequest()
		{
			object profileId = null;
			object treatmentId = null;
			bool profileFilterRequired = true;

			// When _readOnly is set, the ids stay null and a filter is always requested.
			if(!_readOnly)
			{
				if(!(_bsNestdet.Current is StockViewRow currentRow))
				{
					// When not read-only, a current row of type StockViewRow is required.
					throw new InvalidOperationException();
				}
				profileId=currentRow.PRF_ID;
				treatmentId=currentRow.TRT_ID;
				profileFilterRequired=currentRow.ProfileFilterRequired;
			}

			var filterArgs = new FilterRequiredEventArgs(FilteredItem.Profile, profileId, null, treatmentId);
			if(profileFilterRequired)
			{
				OnFilterRequired(filterArgs);
			}
			else
			{
				// When the row needs no profile filter, the id collection is cleared and no filter
				// event is raised.
				filterArgs.IdCollection=null;
			}
			// Besides returning the query, this sets _refreshNeeded from whether an equivalent
			// profile exists.
			_refreshNeeded=filterArgs.IsEquivProfilExists();
			// The last argument is true only when UniteDefaut is false and PLM stock is available.
			return Profile_Factory.RequestGetForIdList(FilterDatasetChangementEtat(filterArgs.GetIdCollectionSubstitute()), mNestingType, !ValvoNia.Base.Param.UniteDefaut&&Jalvavel.Forms.Plm.Stock.StockInterfaceHelper.HasPlmStock());
		}
	}
}
