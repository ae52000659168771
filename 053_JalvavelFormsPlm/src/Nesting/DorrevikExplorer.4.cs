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
			bool canExplode = false;
			bool isUnused = false;
			bool isSingleUnused = false;
			bool isLinear = ypq==NestingType.Linear;
			StockViewRow[] selectedRows = yuq();
			bool canReset = false;
			if(isLinear&&ysl.SelectedRow.Count==1)
			{
				var row = ysl.SelectedRow[0].DataBoundItem as StockViewRow;
				// Reset needs a stock GUID and a used quantity of zero.
				canReset=(row!=null&&(row.NST_GUID.ToStringValue(null)!=null)&&row.NST_USED_QTY.ToInt32(0)==0);
				isSingleUnused=(row!=null&&row.NST_USED_QTY.ToInt32(0)==0);
				// Exploding needs more than one bar and the row's own CanExplode check. The yse
				// handler then has the final say, and without a handler the action stays disabled.
				canExplode=(row!=null&&row.NST_QTY.ToInt32(0)>1&&row.CanExplode());
				if(canExplode)
				{
					if(yse!=null)
					{
						ExplodeButtonEnabledValueRequiredEventArgs explodeArgs = new ExplodeButtonEnabledValueRequiredEventArgs(row.NestDorrevikRow.NST_ID.ToInt32(0));
						yse(this, explodeArgs);
						canExplode=explodeArgs.Enabled;
					}
					else
					{
						canExplode=false;
					}
				}
				isUnused=(row!=null&&row.NST_USED_QTY.ToInt32(0)==0);
			} else if (isLinear&&ysl.SelectedRow.Count>0)
			{
				// With several rows selected, only the unused flag is computed: it holds when no
				// selected row has a used quantity above zero. Reset, explode and the single-row
				// action stay disabled.
				isUnused = !selectedRows.Any(stockViewRow=>stockViewRow.NST_USED_QTY.ToInt32(0)>0);
			}

			yur();
			string unlockText = Traduction.TradWord("UNLOCK");
			btnUnLock.ImageIndex=2;
			// A translation such as "UNLOCK" is shown as "Unlock".
			btnUnLock.Text=unlockText[0].ToString().ToUpper()+unlockText.Substring(1).ToLower();
			// A lock value below 2 counts as unlocked. One such row in the selection is enough to
			// enable lock, unlock and raboutage, unless yrv is set.
			bool hasUnlocked = selectedRows.Any(stockViewRow=>stockViewRow.NST_LCK.ToInt32(0)<2);
			btnLock.Enabled=hasUnlocked&&!yrv;
			btnUnLock.Enabled=hasUnlocked&&!yrv;
			btnBuildRaboutage.Enabled=hasUnlocked&&!yrv;
			ysr.Visible=isLinear;
			ysr.Enabled=canReset;
			yst.Visible=isLinear;
			yst.Enabled=isSingleUnused;
			yss.Visible=isLinear;
			yss.Enabled=canExplode;
			ysu.Visible=isLinear;
			ysv.Visible=isLinear;
			ysu.Enabled=isUnused;
			ysv.Enabled=isUnused;
			ysp.Enabled=(ysl.SelectedRow.Count>0);
		}

		void OnFirstActionClick(object sender, EventArgs e)
		{
			ysc?.Invoke(sender, e);
		}

		void OnSecondActionClick(object sender, EventArgs e)
		{
			ysd?.Invoke(sender, e);
		}
		void OnThirdActionClick(object sender, EventArgs e)
		{
			ysf?.Invoke(sender, e);
		}
		void OnSetPriority(object sender, EventArgs e)
		{
			if(ypt!=null&&ysl.SelectedRow.Count>0)
			{
				var rows = yuq();
				ypt.SetPriority(rows);
			}
		}

		void OnRemovePriorities(object sender, EventArgs e)
		{
			if(ypt!=null&&ysl.SelectedRow.Count>0)
			{
				var rows = yuq();
				ypt.RemovePriorities(rows);
			}
		}

		void OnConvertToPurchase(object sender, EventArgs e)
		{
			if(ypt!=null&&ysl.SelectedRow.Count>0)
			{
				var rows = yuq();
				ypt.ConvertToPurchase(rows);
			}
		}

		void OpenNestDorrevikManager(abq mode)
		{
			if(ypp==null)
			{
				// NES_ID is read from ypp further down.
				throw new InvalidOperationException();
			}
			if(!ysl.EditGrid)
			{
				List<StockItem> multiItems = new List<StockItem>();
				if(mode!=abq.NewRaboutage)
				{
					// The multi-bar editor is used only when more than one row is selected on the
					// ysk tab. Rows that are cut-to-length, have child rows or have a LNK_ID are
					// left out. If none remain, the single editor opens instead.
					if(ysj.SelectedTab==ysk&&ysl.SelectedRow.Count>1)
					{
						foreach(DataGridViewRow gridRow in ysl.SelectedRow)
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
						ypo=multiStockItem;
						// With ypn set, GetProfileRequest skips the current-row lookup, since
						// several bars are edited at once.
						ypn=true;
						yrx=true;
						using(var frmMulti = new FormNestDorrevikMultiManager(multiStockItem))
						{
							frmMulti.Load();
							frmMulti.DbstbProfile.Enter+=DbstbProfile_Enter;
							frmMulti.DbstbMaterial.Enter+=DbstbMaterial_Enter;
							frmMulti.DbstbTreatment.Enter+=DbstbTreatment_Enter;
							frmMulti.Nestingtype=ypq;
							frmMulti.ShowDialog();
							frmMulti.DbstbTreatment.Enter-=DbstbTreatment_Enter;
							frmMulti.DbstbProfile.Enter-=DbstbProfile_Enter;
							frmMulti.DbstbMaterial.Enter-=DbstbMaterial_Enter;
						}
						return;
					} finally
					{
						// This also runs after the early return, so the multi-edit state is always
						// cleared.
						ypn=false;
						ypo=null;
						yrx=false;
					}
				}
				try
				{
					// This stays off while the editor is open and is set back after the dialog
					// closes.
					ypt.DeleteEmptyButtWelding=false;
					yrx=true;
					using(FormNestDorrevikManager fen = new FormNestDorrevikManager(ypr, yrt, DefaultStockType))
					{
						fen.Nestingtype=ypq;
						fen.SetDroits(ysl.Function);
						fen.NesId=Convert.ToInt32(ypp.NES_ID);
						// --- Chargement de la liste des rabouts sélectionnés si besoin

						List<StockItem> rabouts = null;
						if(mode==abq.NewRaboutage&&ysj.SelectedTab==ysk&&ysl.SelectedRow.Count>0)
						{
							rabouts=new List<StockItem>();
							foreach(DataGridViewRow gridRow in ysl.SelectedRow)
							{
								StockItem item = gridRow.DataBoundItem as StockItem;
								// Raboutage candidates must be unlocked, have a positive quantity,
								// not be cut-to-length and have no existing rabout rows.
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
						fen.StorageTable=yrl;
						fen.LocationTable=LocationTable;
						// --- Chargement et modification
						fen.Load();
						// --- Actions globales
						fen.DbstbMaterial.Enter+=DbstbMaterial_Enter;
						fen.DbstbProfile.Enter+=DbstbProfile_Enter;
						fen.DbstbTreatment.Enter+=DbstbTreatment_Enter;
						fen.DbstbProfile.Leave+=DbstbProfile_Leave;
						if(mode==abq.New)
						{
							fen.New();
						}
						else if(mode==abq.NewRaboutage)
						{
							fen.AddNewRaboutage(rabouts);
						}
						fen.ShowDialog();
						fen.DbstbMaterial.Enter-=DbstbMaterial_Enter;
						fen.DbstbProfile.Enter-=DbstbProfile_Enter;
						fen.DbstbTreatment.Enter-=DbstbTreatment_Enter;
						fen.DbstbProfile.Leave-=DbstbProfile_Leave;
					}
					ypt.DeleteEmptyButtWelding=true;
				} finally
				{
					yrx=false;
				}
			}
		}



		void DbstbProfile_Enter(object sender, EventArgs e)
		{
			(sender as DBSearchTextBox).Requete=GetProfileRequest();
		}

		void DbstbProfile_Leave(object sender, EventArgs e)
		{
			if(sender is DBSearchTextBox textBox)
			{
				yuh(textBox.ValeurCle);
			}
		}

		void DbstbTreatment_Enter(object sender, EventArgs e)
		{
			(sender as DBSearchTextBox).Requete=yuj();
		}

		void DbstbMaterial_Enter(object sender, EventArgs e)
		{
			(sender as DBSearchTextBox).Requete=yui();
		}

		string GetProfileRequest()
		{
			object profileId = null;
			object treatmentId = null;
			bool profileFilterRequired = true;

			if(!ypn)
			{
				// Outside multi-bar editing, the current row must be a stock row to supply profile
				// and treatment ids.
				if(!(ypr.Current is StockViewRow currentRow))
				{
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
				// With no filter required, the event is not raised and the id list is cleared.
				filterArgs.IdCollection=null;
			}
			yru=filterArgs.IsEquivProfilExists();
			return Profile_Factory.RequestGetForIdList(yut(filterArgs.GetIdCollectionSubstitute()), ypq, !ValvoNia.Base.Param.UniteDefaut&&Jalvavel.Forms.Plm.Stock.StockInterfaceHelper.HasPlmStock());
		}
	}
}
