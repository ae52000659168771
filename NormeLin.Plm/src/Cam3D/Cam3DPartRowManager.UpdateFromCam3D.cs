/*
 * Keeps a Cam3D model and its part rows in step, in both directions. UpdateFromCam3D can swap in a
 * clone of a new model. It then copies the first part's length and width, converts the model to
 * cam and stores the cam bytes and graphics fields on the row. Last, it registers this manager
 * with the row's item table. SaveUpdate fills part tables built from the tooling source and
 * bulk-saves those that are not empty, and SaveDelete calls imp only in FromCam3DTable mode; both
 * do nothing while updating is suspended. The private Update methods go the other way: they read
 * profile, material and material type rows from the context tables by the ids on the part base row
 * and set or add them in the model's base data.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Typ;
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using Part_Base_Row = NormeLin.Plm.Part.Part_Base_Row;
using ValvoNia.Base;

namespace NormeLin.Plm.Cam3D
{
	/// <summary>
	/// Cam3D 转换器
	/// </summary>
	public sealed partial class Cam3DPartRowManager : Cam3DRowManager
	{
		public override void UpdateFromCam3D(ValvoNia.Cad.Cam3D.Cam3D newCam3D = null)
		{
			if (cam3D != null)
			{
				if (PartRow != null)
				{
					// Without a new model, the cam3D already held is converted again as it is.
					if (newCam3D != null)
					{
						// 克隆该对象
						cam3D = (ValvoNia.Cad.Cam3D.Cam3D)newCam3D.Clone();
					}

					var firstPart = cam3D.ProjectStructure.Parts.GetFirst();

					if (firstPart != null)
					{
						var ppi = firstPart.GetPartProfileItem();

						// Length is always copied, but width only for Profile items, so for other
						// profile types PCE_WDT keeps its previous value.
						PartRow.PCE_LEN = ppi.Length;

						if (ppi.ProfileType == ProfileType.Profile)
						{
							PartRow.PCE_WDT = ppi.Width;
						}

						// partCam holds the conversion result. The cam string is pushed back into the
						// part only when the result is a Line entity.
						partCam = CamConverter.ToCam(cam3D);
						if (partCam != null && partCam.type == CamEntitee.Line)
						{
							firstPart.SetCam(CamString);
						}
						// PCE_CAM is written even when partCam is null or not a line. It then holds
						// whatever Cam currently returns.
						PartBaseRow.PCE_CAM = CamHelper.GetCamBytes(Cam);
						// PCE_CAM3D is written only when Display3DUseBReps is on; otherwise it
						// keeps what it held before.
						if (cam3D != null && Param.Display3DUseBReps)
						{
							PartBaseRow.PCE_CAM3D = Cam3DHelper.GetCam3DBytes(cam3D);
						}

						if (PartRow.PartViewRow != null)
						{
							PartRow.PartViewRow.UpdateParttool(true);
						}

						// The graphics field is set before UpdateGraphics runs.
						PartBaseRow.PCE_GRAPHICS = 4;

						this.UpdateGraphics(false);

						this.imo(true, false);

						// Rows updated in UpdateFromRow mode are not registered here. The Contains
						// check keeps the manager from being added twice, so the manager-updated
						// notice fires only on the first registration.
						if (this.Context.Mode != Cam3DUpdateMode.UpdateFromRow)
						{
							if (this.Row.ItemTable != null)
							{
								if (!this.Row.ItemTable.Managers.Contains(this))
								{
									this.Row.ItemTable.Managers.Add(this);
									this.Row.NotifyCam3DManagerUpdated();
								}
							}
						}

						// 通知属性已更新
						this.Row.NotifyCam3DPropertyChanged();
					}
				}
			}
		}

		public override void SaveDelete()
		{
			// 挂起更新则退出
			if (this.Context.SuspendUpdating)
			{
				// An early return skips the delete entirely; nothing is queued for a later call.
				return;
			}

			if (this.Row != null)
			{
				// 行来自Cam3DTable
				if (this.Context.Mode == Cam3DUpdateMode.FromCam3DTable)
				{
					this.imp();
				}
			}
		}

		public override void SaveUpdate()
		{
			// 挂起更新则退出
			if (this.Context.SuspendUpdating)
			{
				return;
			}

			if (this.Row != null)
			{
				// New part tables are built from the tooling source on each call and then filled
				// from this manager before saving.
				var partTables = Cam3DPartManager.InitializePartTables(this.Context.ToolingsSource);

				this.UpdatePartTables(partTables);

				foreach (var partTable in partTables.Values)
				{
					// Empty tables are skipped, so a part with no rows for a table sends nothing
					// for it to the database.
					if (partTable.GetTable().Rows.Count > 0)
					{
						// save to database.
						ConnexionManager.PlmMain.SaveBulk(partTable, partTable.TableName, true);
					}
				}
			}
		}

		/// <summary>
		/// 更新轮廓属性
		/// </summary>
		private void UpdateProfile()
		{
			if (cam3D != null)
			{
				if (PartBaseRow != null)
				{
					if (cam3D.ProjectStructure.Parts != null)
					{
						if (cam3D.ProjectStructure.Parts.Count > 0)
						{
							var part = cam3D.ProjectStructure.Parts.GetFirst();

							if (PartBaseRow.PRF_ID.NullOrDbNull() == false)
							{
								var id = PartBaseRow.PRF_ID.ToInt32(0);

								// An id of 0 passes this test, while UpdateMaterialType requires a
								// material type id above 0.
								if (id > -1)
								{
									if (Context.ContainTable(Cam3DUpdateContextSource.Profiles))
									{
										var row = Context.GetTable(Cam3DUpdateContextSource.Profiles).Rows.Find(id);

										if (row != null)
										{
											var profileRow = (Profile_Row)((SP_DataRow)row).Row;

											if (profileRow != null)
											{
												var profileBase = (Profile)profileRow.ToCam3D();

												if (profileBase != null)
												{
													// A ProfileItemId of -1 means the part has no
													// profile item yet, so the add branch creates both
													// the profile and its item.
													if (part.ProfileItemId > -1)
													{
														// update
														cam3D.BaseData.Profiles[part.GetProfileItem().ProfileId] = profileBase;
														// The update branch returns here, so the profile id
														// assignment below runs only for a newly added
														// profile.
														return;
													}
													else
													{
														// add
														cam3D.BaseData.Profiles.Add(profileBase);

														// create profile item
														PartProfileItem ppi;
														// Non-profile sections get a TransParency item; only
														// SectionType.Profile maps to ProfileType.Profile.
														if (profileBase.Type == SectionType.Profile)
														{
															ppi = new PartProfileItem();
															ppi.ProfileType = ProfileType.Profile;

														}
														else
														{
															ppi = new PartProfileItem();
															ppi.ProfileType = ProfileType.TransParency;

														}
														cam3D.ProfileItems.PartProfileItems.Add(ppi);

														// The part is linked to the new item through the
														// item's Id.
														part.ProfileItemId = ppi.Id;
													}

													// set profileid
													var profileId = cam3D.BaseData.Profiles.GetItemByKey(profileBase.Name).Id;
													part.GetProfileItem().ProfileId = profileId;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 更新材料属性
		/// </summary>
		private void UpdateMaterial()
		{
			if (cam3D != null)
			{
				if (PartBaseRow != null)
				{
					if (cam3D.ProjectStructure.Parts != null)
					{
						// The loop body runs at most once: it breaks at once when there are no
						// parts and always breaks at the end.
						while (true)
						{
							if (cam3D.ProjectStructure.Parts.Count <= 0)
							{
								break;
							}
							var firstPart = cam3D.ProjectStructure.Parts.GetFirst();

							if (PartBaseRow.MAT_ID.NullOrDbNull() == false && PartBaseRow.MAT_ID.ToInt32(0) > -1)
							{
								if (this.Context.ContainTable(Cam3DUpdateContextSource.Materials))
								{
									var row = Context.GetTable(Cam3DUpdateContextSource.Materials).Rows.Find(PartBaseRow.MAT_ID.ToInt32(0));

									if (row != null)
									{
										var materialRow = (Material_Row)((SP_DataRow)row).Row;

										if (materialRow != null)
										{
											var materialBase = (Material)materialRow.ToCam3D();

											if (materialBase != null)
											{
												// A MaterialId above -1 replaces the material stored
												// at that index; otherwise the material is added and
												// the part takes the id found by its name.
												if (firstPart.MaterialId > -1)
												{
													// set 
													cam3D.BaseData.Materials[firstPart.MaterialId] = materialBase;
												}
												else
												{
													// add
													cam3D.BaseData.Materials.Add(materialBase);

													var materialId = cam3D.BaseData.Materials.GetItemByKey(materialBase.Name).Id;

													firstPart.MaterialId = materialId;
												}


											}
										}
									}
								}
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 更新材料类型属性
		/// </summary>
		private void UpdateMaterialType()
		{
			if (cam3D != null)
			{
				if (PartBaseRow != null)
				{
					if (cam3D.ProjectStructure.Parts != null)
					{
						if (cam3D.ProjectStructure.Parts.Count > 0)
						{
							var firstPart = cam3D.ProjectStructure.Parts.GetFirst();
							// The type is written onto the part's current material, so this
							// reflects whatever material the first part refers to when this runs.
							var firstMaterial = firstPart?.GetMaterial();

							if (PartBaseRow.MAT_ID.NullOrDbNull() == false)
							{
								var id = PartBaseRow.MAT_ID.ToInt32(0);

								if (id > -1)
								{
									if (this.Context.ContainTable(Cam3DUpdateContextSource.MaterialTypes))
									{
										if (Context.ContainTable(Cam3DUpdateContextSource.Materials))
										{
											var row = Context.GetTable(Cam3DUpdateContextSource.Materials).Rows.Find(PartBaseRow.MAT_ID.ToInt32(0));

											if (row != null)
											{
												var materialRow = (Material_Row)((SP_DataRow)row).Row;

												if (materialRow != null)
												{
													// A material type id of 0 or below means there is no
													// type to copy, and the model is left unchanged.
													if (materialRow.MAT_TYP_ID.ToInt32(0) > 0)
													{
														var row2 = Context.GetTable(Cam3DUpdateContextSource.MaterialTypes).Rows.Find(materialRow.MAT_TYP_ID.ToInt32(0));

														if (row2 != null)
														{
															var materialTypeBase = (MaterialType)((Material_Typ_Row)((SP_DataRow)row2).Row).ToCam3D();

															if (materialTypeBase != null)
															{
																// As with materials, a MaterialTypeId of -1 selects
																// adding, and the new id is looked up by the type's
																// name.
																if (firstMaterial.MaterialTypeId > -1)
																{
																	// set 
																	cam3D.BaseData.MaterialTypes[firstMaterial.MaterialTypeId] = materialTypeBase;
																}
																else
																{
																	// add
																	cam3D.BaseData.MaterialTypes.Add(materialTypeBase);

																	var materialTypeId = cam3D.BaseData.MaterialTypes.GetItemByKey(materialTypeBase.Name).Id;

																	firstMaterial.MaterialTypeId = materialTypeId;
																}
															}
														}
													}

												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
