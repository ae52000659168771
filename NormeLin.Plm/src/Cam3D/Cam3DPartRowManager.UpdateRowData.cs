/*
 * Refreshes a part's database rows from its current 3D state and queues removal of its 3D refresh
 * records. UpdateRowData first sets a graphics status on the base row, from either the entity
 * graphics or the B-rep model, and can also reset the check flag and recompute plate weight. For a
 * plate with no stored reference, it then shifts each stored placement matrix by the 3D part
 * offset, queues update commands and writes that offset as reference X and Y. DeleteRefresh3D
 * sends the base row id as a one-record list.
 */
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics.Model;
using NormeLin.Plm.Part;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
namespace NormeLin.Plm.Cam3D
{
    using GraphicsObject = ValvoNia.Cad.Graphics.Model.GraphicsObject;
	public sealed partial class Cam3DPartRowManager : Cam3DRowManager
	{
		private void UpdateRowData(bool resetCheck = true, bool updateWeight = false)
		{
			// Nothing is written while the context suspends updating or when there is no base row.
			if (Context.SuspendUpdating)
			{
				return;
			}
			if (PartBaseRow == null)
			{
				return;
			}
			if (PartRow == null)
			{
				// Without a part row the status is 2; otherwise 1 means usable graphics and 0
				// means none or an error.
				PartBaseRow.PCE_GRAPHICS = 2;
			}
			else
			{
				if (!Param.Display3DUseBReps)
				{
					if (graphics != null && graphics.Entities.Count > 0)
					{
						// Only the default error type counts as valid graphics.
						if (((EntityGraphics)((PartObject)graphics).Part).ErrorType == default(EntityErrorType))
						{
							PartBaseRow.PCE_GRAPHICS = 1;
						}
						else
						{
							PartBaseRow.PCE_GRAPHICS = 0;
						}
					}
					else
					{
						PartBaseRow.PCE_GRAPHICS = 0;
					}
				}
				else
				{
					bool hasValidGraphics = false;
					if (model != null)
					{
						if (model.Datasource != null && model.Datasource.Graphics?.Count > 0)
						{
							// Only the first graphics entry by key is checked; empty entities or
							// an error give status 0.
							int key = model.Datasource.Graphics.Keys.First();
							GraphicsObject graphicsObject = model.Datasource.Graphics[key];
							if (graphicsObject != null && graphicsObject.Entities != null && graphicsObject.Entities.Count > 0 && !graphicsObject.HasError)
							{
								hasValidGraphics = true;
							}
						}
					}
					PartBaseRow.PCE_GRAPHICS = hasValidGraphics ? 1 : 0;
					// The serialized 3D data is stored only on the B-rep path.
					if (cam3D != null)
					{
						PartBaseRow.PCE_CAM3D = Cam3DHelper.GetCam3DBytes(cam3D);
					}
				}
				if (resetCheck)
				{
					PartRow.PCE_CHK = 0;
				}
				// Weight is recomputed only for plate profiles, and then only when there is no CAM
				// or the fast computation cannot be used for it.
				if (updateWeight && ProfileRow != null && ProfileRow.PRF_CAT.ToProfileCategory().IsPlate())
				{
					CCam cam = PartRow.GetManager(false).Cam;
					if (cam == null || !Part_Row.CanUseComputeWeightFast(cam))
					{
						PartBaseRow.PCE_PDS = PartRow.ComputeWeight();
					}
				}
			}
			// Any exception in the offset step is swallowed, so the status, check and weight
			// values set above still stand.
			try
			{
				if (PartRow != null)
				{
					ValvoNia.Cad.Cam3D.ProjectStructure.Part part = null;
					Cam3DItemOffset cam3DItemOffset = null;
					if (cam3D != null && cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
					{
						part = cam3D.ProjectStructure.Parts.GetFirst();
						if (part != null)
						{
							cam3DItemOffset = part.GetOffset();
						}
					}
					// Placements are shifted only while both reference fields are null or DBNull;
					// the reference is filled below, so a second call does not shift them again.
					if (CompareFunctions.NullOrDbNull(PartRow.PCE_REF_X) && CompareFunctions.NullOrDbNull(PartRow.PCE_REF_Y) && part != null && cam3DItemOffset != null && part.GetProfileItem() != null && part.GetProfileItem().ProfileType == ProfileType.Plate)
					{
						DataTable projectItems = Part_Factory.GetProjectItems(PartBaseRow.PCE_ID.ToInt32());
						if (projectItems != null && projectItems.Rows.Count > 0)
						{
							bool hasPlacement = false;
							DataRow[] partRows = projectItems.Select("PCE_ID=" + PartBaseRow.PCE_ID.ToInt32());
							for (int index = 0; index < partRows.Length; index++)
							{
								if (!CompareFunctions.NullOrDbNull(partRows[index]["PCE_CA3"]))
								{
									hasPlacement = true;
									break;
								}
							}
							// A zero offset leaves the matrices as they are.
							if (hasPlacement && cam3DItemOffset.Offset != Point3D.Origin)
							{
								Translation3D translation3D = new Translation3D(cam3DItemOffset.Offset);
								DataRow[] itemRows = projectItems.Select("PCE_ID=" + PartBaseRow.PCE_ID.ToInt32());
								if (itemRows != null)
								{
									foreach (DataRow dataRow in itemRows)
									{
										if (!CompareFunctions.NullOrDbNull(dataRow["PCE_CA3"]))
										{
											// Each stored placement is unzipped, deserialized,
											// multiplied by the offset translation, serialized and
											// zipped back, then queued on the base row as a
											// Part_Base_Update command keyed by PCE_UPDT.
											string text = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])dataRow["PCE_CA3"]));
											text = Matrix.Serialize((new Transformation3D(Matrix.Deserialize(text)) * (Transformation3D)translation3D).Matrix);
											dataRow["PCE_CA3"] = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(text));
											string cmdText = "Part_Base_Update";
											DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdText);
											ConnexionManager.PlmMain.AddParameter(command, "PCE_UPDT", DbType.Int32, dataRow["PCE_UPDT"]);
											ConnexionManager.PlmMain.AddParameter(command, "PCE_CA3", DbType.Binary, dataRow["PCE_CA3"]);
											PartBaseRow.AddDbRowCommandExecAfter(command);
										}
									}
								}
							}
						}
					}
					// Without an offset the reference becomes 0, 0.
					if (cam3DItemOffset != null)
					{
						PartRow.PCE_REF_X = cam3DItemOffset.Offset.X;
						PartRow.PCE_REF_Y = cam3DItemOffset.Offset.Y;
					}
					else
					{
						PartRow.PCE_REF_X = 0;
						PartRow.PCE_REF_Y = 0;
					}
				}
			}
			catch
			{
			}
		}
		private void DeleteRefresh3D()
		{
			if (PartBaseRow != null)
			{
				List<SqlDataRecord> list = new List<SqlDataRecord>();
				// A single Int column named PCE_ID holds this part's id, the only record sent with
				// the tooling source.
				SqlDataRecord item = new SqlDataRecord(new SqlMetaData[1]
				{
					new SqlMetaData("PCE_ID", SqlDbType.Int)
				});
				item.SetInt32(0, PartBaseRow.PCE_ID.ToInt32());
				list.Add(item);
				Part_Factory.DeleteRefresh3D(list, Context.ToolingsSource);
			}
		}
	}
}
