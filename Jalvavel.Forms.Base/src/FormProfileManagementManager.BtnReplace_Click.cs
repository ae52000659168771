/*
 * Handles the Replace button of the profile management form. After the save check passes, the user
 * picks another profile of the same category. When stock is managed, the stock articles of the two
 * profiles are checked company by company, and matching pairs are replaced through one process.
 * The profile itself is then replaced through a second process, and the tree selection is
 * refreshed. The helpers below toggle the Used cell of the selected node, find a cell or a node,
 * open the profile editor, and load profileTable before rebuilding the tree.
 */
namespace Jalvavel.Forms.Base
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using ElnoRa;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.TradCombos;
	using ValvoNia.UI;
	using NormeLin;
	using NormeLin.Base.Company;
	using NormeLin.Base.Param;
	using NormeLin.Base.Profile;
	using NormeLin.Base.StockArticle;
	using NormeLin.Base.StockMovement;
	using Jalvavel.Forms.Data;
	using ZalneBex.Enums.Stock;
	using Jalvavel.Processes;
	using Jalvavel.Processes.Base;
	using Jalvavel.Processes.Base.ReplaceProcess;

	public partial class FormProfileManagementManager : FormStandardManager<FormProfileManagement>
	{
		/// <summary>
		/// The replace runs only when ForceUserToSave returns false. Each failed guard throws, and
		/// the catch at the end shows the exception in a message box: no replace process, no
		/// profile row behind the selected node, or a row without a category.
		/// </summary>
		private void BtnReplace_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnReplace);

			// The node's Tag is cast with as, so an empty selection or a non-profile node gives
			// null, which leads to the exception in the matching else branch.
			Profile_Row currentrow = Form.tvEditProfile.SelectedNode?.Tag as Profile_Row;

			try
			{
				if (!ForceUserToSave())
				{
					if (replaceProfileProcess != null)
					{
						if (currentrow != null)
						{
							// A row whose PRF_CAT maps to Profile_Category.None cannot be replaced
							// and ends in the else branch's exception.
							Profile_Category category = currentrow.PRF_CAT.ToProfileCategory();
							if (category != Profile_Category.None)
							{
								Profile_Row profile = null;

								using (FormDbSelectManager form = new FormDbSelectManager(false))
								{
									form.ModeRequete = true;
									// The dialog lists profiles of the current category, with the
									// current profile id passed to the query. The PRF_ID of the
									// chosen row comes back in ValeurCle.
									form.Requete = Profile_Factory.RequestGetByCategory(category, true, currentrow.PRF_ID.ToInt32());
									form.Champ = Profile_Table.PRF_NAM;
									form.ChampCle = Profile_Table.PRF_ID;
									form.Table = Profile_Table.Name;
									form.Title = "Profile";
									form.Load();

									if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
									{
										// The stock checks and article replacement run only when
										// stock is managed. The profile replacement below runs in
										// either case.
										if (IsStockManaged)
										{
											Profile_Row oldProfile = profileTable.Where(x => x.PRF_ID.ToInt32() == currentrow.PRF_ID.ToInt32()).FirstOrDefault();
											Profile_Row newProfile = profileTable.Where(x => x.PRF_ID.ToInt32() == form.ValeurCle.ToInt32()).FirstOrDefault();

											// A profile can only be swapped for one with the same
											// unit. oldProfile and newProfile are dereferenced
											// without a null test, so both ids must be in profileTable.
											if (oldProfile.PRF_UNI.ToInt32() != newProfile.PRF_UNI.ToInt32())
											{
												ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("La substitution sélectionnée n'est pas conforme et ne peut être poursuivie"), "Gestionnaire des substitutions", ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
												return;
											}

											// Only articles whose unit differs from their own
											// profile's unit are kept. The Where filters are
											// deferred, so each loop below evaluates them again.
											var oldArticles = StockArticle_Factory.GetStockArticles(oldProfile.PRF_ID.ToInt32()).Where(m => m.UNIT_VAL.ToInt32() != oldProfile.PRF_UNI.ToInt32());
											var newArticles = StockArticle_Factory.GetStockArticles(newProfile.PRF_ID.ToInt32()).Where(m => m.UNIT_VAL.ToInt32() != newProfile.PRF_UNI.ToInt32());

											// vérification sur les unités des articles
											// -----------------------------
											foreach (Company_Row oldArticle in Company_Factory.GetAll())
											{
												// The checks are made per company, and only for
												// companies whose StockArtPrice parameter is true.
												if (Param_Factory.ValeurParam(oldArticle.CPY_ID.ToInt32(), "StockArtPrice", true).ToBoolean())
												{
													// With a valuation type set, a pair is rejected only
													// when both the old and the new article have stock
													// movements in this company. Movements on just one
													// side pass.
													if (Param_Factory.ValeurParam(oldArticle.CPY_ID.ToInt32(), "StockValuationType", StockValuationType.None).ToEnumType<StockValuationType>() != StockValuationType.None)
													{
														foreach (var oldArt in oldArticles)
														{
															// Old and new articles are paired on
															// material and treatment. One old article can pair with
															// several new ones, and every pair is checked and
															// replaced.
															foreach (var nArt in newArticles.Where(n => n.MAT_ID.ToInt32() == oldArt.MAT_ID.ToInt32() && n.TRT_ID.ToInt32() == oldArt.TRT_ID.ToInt32()))
															{
																if (StockMovement_Factory.GetByStockArticleId(oldArt.STA_ID.ToInt32(), oldArticle.CPY_ID.ToInt32(), null, null).Any())
																{
																	if (StockMovement_Factory.GetByStockArticleId(nArt.STA_ID.ToInt32(), oldArticle.CPY_ID.ToInt32(), null, null).Any())
																	{
																		ElnoRa.MessageBox.Show(string.Format(ValvoNia.Base.Traduction.TradWord("Les articles '{0}' et '{1}' ont un mouvement de stock, la substitution ne peut se faire"), oldArt.STA_NAM.ToString(), nArt.STA_NAM.ToString()), "", ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
																		return;
																	}
																}
															}
														}
													}

													// This unit check runs whatever the valuation type.
													// A pair with different units blocks the replace
													// only when the old article is valued in this
													// company. Every rejection returns before anything
													// has been replaced.
													foreach (var oldArt in oldArticles)
													{
														foreach (var nArt in newArticles.Where(n => n.MAT_ID.ToInt32() == oldArt.MAT_ID.ToInt32() && n.TRT_ID.ToInt32() == oldArt.TRT_ID.ToInt32()))
														{
															if (oldArt.UNIT_VAL.ToInt32() != nArt.UNIT_VAL.ToInt32())
															{
																if (StockArticle_Factory.GetStockArticleIsValued(oldArt.STA_ID.ToInt32(), oldArticle.CPY_ID.ToInt32()))
																{
																	ElnoRa.MessageBox.Show(string.Format(ValvoNia.Base.Traduction.TradWord("Les articles '{0}' et '{1}' ont des unités différentes, la substitution ne peut se faire"), oldArt.STA_NAM.ToString(), nArt.STA_NAM.ToString()), "", ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
																	return;
																}
															}
														}
													}
												}
											}

											// replace des articles
											// -----------------------------
											using (FormProcess form2 = new FormProcess(replaceStockArticleProcess, false, false, false, false))
											{
												// One FormProcess runs the stock article replace for
												// every matching pair, with OldId and NewId set to
												// the two article ids. For example, an old article
												// matched by two new articles of the same material
												// and treatment gives two runs.
												foreach (var oldArticle in oldArticles)
												{
													foreach (var nArt in newArticles.Where(n => n.MAT_ID.ToInt32() == oldArticle.MAT_ID.ToInt32() && n.TRT_ID.ToInt32() == oldArticle.TRT_ID.ToInt32()))
													{
														Jalvavel.Processes.Base.ReplaceProcess.ReplaceArgs args2 = new Processes.Base.ReplaceProcess.ReplaceArgs();
														args2.OldId = oldArticle.STA_ID.ToInt32();
														args2.NewId = nArt.STA_ID.ToInt32();

														form2.RunWorkerAsync(args2);
													}
												}
											}
										}

										// replace réel sur la table des profils
										// -----------------------------
										using (FormProcess form3 = new FormProcess(replaceProfileProcess, false, false, false, false))
										{
											Jalvavel.Processes.Base.ReplaceProcess.ReplaceArgs args = new Processes.Base.ReplaceProcess.ReplaceArgs();
											args.OldId = currentrow.PRF_ID.ToInt32();
											// NewId is the key picked in the dialog as it stands,
											// not a value read back from profileTable.
											args.NewId = form.ValeurCle;

											form3.RunWorkerAsync(args);
											// The new profile is looked up in profileTable after the process
											// has run. It is used below to refresh profileIds and to find
											// the node to reselect.
											profile = profileTable.Where(x => x.PRF_ID.ToInt32() == args.NewId).FirstOrDefault();
										}

										// The Used marker is cleared on the node selected before
										// the replace. It is then set on the node found for the
										// new profile, if any.
										SetSelectedNodeUsed(false);

										// profileIds keeps its entries unique. The new id is added only
										// when the old id was present, so it takes the old one's
										// place.
										if (profileIds.Contains(currentrow.PRF_ID.ToInt32()))
										{
											profileIds.Remove(currentrow.PRF_ID.ToInt32());
											if (!profileIds.Contains(profile.PRF_ID.ToInt32()))
											{
												profileIds.Add(profile.PRF_ID.ToInt32());
											}
										}

										// The node is found by name, so the match depends on
										// PRF_NAM. With no match, the selection becomes null and
										// the following SetSelectedNodeUsed changes nothing.
										DevComponents.AdvTree.Node selectedNode = profile != null ? FindNodeByProfileName(profile.PRF_NAM.ToString()) : null;

										Form.tvEditProfile.SelectedNode = selectedNode ?? null;
										SetSelectedNodeUsed(true);
									}
								}
							}
							else
							{
								throw new InvalidOperationException(Jalvavel.Processes.Base.Resources.kq(5));
							}
						}
						else
						{
							throw new InvalidOperationException(Jalvavel.Processes.Base.Resources.kq(6));
						}
					}
					else
					{
						throw new InvalidOperationException(Jalvavel.Processes.Base.Resources.kq(7));
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		/// <summary>
		/// When used is true, the cell gets image index 1 and becomes selectable; otherwise it gets
		/// index 0 and is not selectable. Without a selected node nothing changes.
		/// </summary>
		private void SetSelectedNodeUsed(bool used)
		{
			if (Form.tvEditProfile.SelectedNode != null)
			{
				DevComponents.AdvTree.Cell cell = GetSelectedNodeCell(ProfileTreeView.UsedCellName);
				cell.Images.ImageIndex = (used ? 1 : 0);
				cell.Selectable = used;
			}
		}

		/// <summary>
		/// Linear search by Name over the cells of the selected node. It returns the first match,
		/// or null when no cell matches, and it requires a selected node.
		/// </summary>
		private DevComponents.AdvTree.Cell GetSelectedNodeCell(string cellName)
		{
			for (int i = 0; i < Form.tvEditProfile.SelectedNode.Cells.Count; i++)
			{
				if (Form.tvEditProfile.SelectedNode.Cells[i].Name == cellName)
				{
					return Form.tvEditProfile.SelectedNode.Cells[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Only the children of each top-level node are searched, comparing the PRF_NAM of each
		/// child's Profile_Row tag, so every child must carry a Profile_Row. The first match is
		/// returned. A search that reaches the last top-level node without a match returns null.
		/// </summary>
		private DevComponents.AdvTree.Node FindNodeByProfileName(string profileName)
		{
			int i;
			for (i = 0; i < Form.tvEditProfile.Nodes.Count; i++)
			{
				DevComponents.AdvTree.Node selectedNode = null;
				foreach (DevComponents.AdvTree.Node node in Form.tvEditProfile.Nodes[i].Nodes)
				{
					if ((node.Tag as Profile_Row).PRF_NAM.ToString() == profileName)
					{
						selectedNode = node;
						break;
					}
				}
				if (selectedNode != null || i >= Form.tvEditProfile.Nodes.Count - 1)
				{
					return selectedNode;
				}
			}
			return null;
		}

		/// <summary>
		/// Does nothing when function is null; otherwise function also sets the editor's rights.
		/// The profile argument is used here only to read or update selectedCategory, and the
		/// editor is handed profileTable.
		/// </summary>
		private void OpenProfileManager(Profile_Row profile = null)
		{
			if (function != null)
			{
				FormProfileManager profileform = new FormProfileManager();
				if (profile == null)
				{
					// A new profile opens in the remembered category selectedCategory. Opening an existing one
					// stores that profile's category in selectedCategory instead.
					profileform.ProfileCatEnter = selectedCategory;
				}
				else
				{
					selectedCategory = profile.GetCategory();
				}

				profileform.Profiletable = profileTable;
				profileform.SetDroits(function);
				OpenModalManagedForm(profileform, false);
			}
		}

		/// <summary>
		/// Order matters: profileTable is loaded before the ListChanged handler is attached and
		/// before ReloadTree runs. Each call loads a new table and attaches the handler to that new
		/// instance.
		/// </summary>
		public void LoadProfilTreeView()
		{
			profileTypes = ProfileTypeCollection.GetAll();
			profileTable = Profile_Factory.GetAll();
			SpDatabase.Add(profileTable);
			profileTable.ListChanged += ProfileTable_ListChanged;
			ReloadTree();
		}
	}
}
