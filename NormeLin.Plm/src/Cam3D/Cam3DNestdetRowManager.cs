/*
 * Wraps a nesting-detail data row and builds from it a 3D CAM model of type Nester that holds one
 * nesting part. UpdateCam3D works under a lock. It first calls Load, so that OnLoad can register
 * deferred part and nesting table loaders with the update context. It then fills the part from the
 * row, links the part's own CAM model and attaches the nesting, with each step gated by the
 * context's update level. UpdateGraphics builds the model on demand and takes its graphics from
 * the first part. The partManager field is set by UpdatePart, read by AddPartCam3D and both
 * properties, and disposed with this manager.
 */
using Core = ValvoNia;
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using Jalvavel.Graphics;

namespace NormeLin.Plm.Cam3D
{
    using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
    using Drawing = ValvoNia.Cad.Cam3D.ProjectStructure.Drawing;
	[DebuggerDisplay("PCE_ID={((NormeLin.Plm.Nestdet.Nestdet_Base_Row)this.row).PCE_ID}, NES_ID={((NormeLin.Plm.Nestdet.Nestdet_Base_Row)this.row).NES_ID}")]
	public sealed class Cam3DNestdetRowManager : Cam3DRowManager
	{
		/// <summary>
		/// A direct cast, so a row that is not a Nestdet_Base_Row throws InvalidCastException
		/// instead of returning null.
		/// </summary>
		public Nestdet_Base_Row NestdetBaseRow
		{
			get
			{
				return (Nestdet_Base_Row)base.Row;
			}
		}

		/// <summary>
		/// Null when the row is only the base type; AddPartCam3D and UpdateRowValues use this to
		/// skip the GUID and drawing/assembly handling.
		/// </summary>
		public Nestdet_Row NestdetRow
		{
			get
			{
				if (base.Row is Nestdet_Row)
				{
					return (Nestdet_Row)base.Row;
				}
				return null;
			}
		}

		public Cam3DNestdetTableManager NestdetTableManager
		{
			get
			{
				if (base.Table != null)
				{
					return (Cam3DNestdetTableManager)base.Table;
				}
				return null;
			}
		}

		/// <summary>
		/// The getter builds lazily with a non-forced UpdateCam3D, so UpdatePart can set
		/// partManager. It first raises an undefined level to Table so the part step runs. If a
		/// model already exists, nothing is rebuilt and the result can still be null. The setter
		/// forces a graphics rebuild, which in turn forces a model rebuild.
		/// </summary>
		public Cam3DPartRowManager PartManager
		{
			get
			{
				if (this.partManager == null)
				{
					if (base.Context.Level <= Cam3DUpdateLevel.Undefined)
					{
						base.Context.Level = Cam3DUpdateLevel.Table;
					}
					base.UpdateCam3D(false);
				}
				return this.partManager;
			}
			set
			{
				this.partManager = value;
				base.UpdateGraphics(true);
			}
		}

		/// <summary>
		/// Unlike PartManager, this always sets the level to Table and forces a rebuild when no
		/// part manager exists. Taking the lock again inside UpdateCam3D is allowed because C#
		/// locks are reentrant on the same thread. The result is null when no part could be linked,
		/// for example when PCE_ID is DBNull or negative.
		/// </summary>
		public CCam Cam
		{
			get
			{
				object obj = this.lockUpdate3D;
				CCam result;
				lock (obj)
				{
					if (this.partManager == null)
					{
						base.Context.Level = Cam3DUpdateLevel.Table;
						base.UpdateCam3D(true);
					}
					if (this.partManager == null)
					{
						result = null;
					}
					else
					{
						result = this.partManager.Cam;
					}
				}
				return result;
			}
		}

		public Cam3DNestdetRowManager()
		{
		}

		/// <summary>
		/// Rejects rows of any other item type, so the casts in the row properties see a
		/// nesting-detail row.
		/// </summary>
		public Cam3DNestdetRowManager(SOLVEVAN_Cam3DRowItem row) : base(row)
		{
			if (row.Type != Cam3DItemType.Nestdet)
			{
				throw new ArgumentException("Row has to be a Nestdet3D Row");
			}
		}

		public Cam3DNestdetRowManager(SOLVEVAN_Cam3DRowItem row, Cam3DNestdetTableManager parent) : base(row, parent)
		{
			if (row.Type != Cam3DItemType.Nestdet)
			{
				throw new ArgumentException("Row has to be a Nestdet3D Row");
			}
		}

		/// <summary>
		/// The part manager is owned here. It is disposed unless already disposed, then cleared so
		/// that a later getter builds a new one.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.partManager != null)
			{
				if (!this.partManager.Disposed)
				{
					this.partManager.Dispose();
				}
				this.partManager = null;
			}
			base.OnDispose();
		}

		/// <summary>
		/// Registers loaders only and does not run them; the context calls LoadPartTable or
		/// LoadNestingTable when it needs the table. An id that is DBNull or below zero registers
		/// nothing, for example PCE_ID = -1 gives no part table. The nesting table is also
		/// registered at exactly the NestingTable level, even when the level is below NestingRow.
		/// </summary>
		protected override void OnLoad()
		{
			if (!base.Context.CanAddTables())
			{
				return;
			}
			if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.Table))
			{
				if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(NestdetBaseRow.PCE_ID) && NestdetBaseRow.PCE_ID.ToInt32(0) > -1)
				{
					base.Context.AddLoadingTable<Part_Table>(Cam3DUpdateContextSource.PartTable, new Func<Part_Table>(this.LoadPartTable));
				}
			}
			if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.NestingRow) || base.Context.Level == Cam3DUpdateLevel.NestingTable)
			{
				if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(NestdetBaseRow.NES_ID) && NestdetBaseRow.NES_ID.ToInt32(0) > -1)
				{
					base.Context.AddLoadingTable<Nesting_Table>(Cam3DUpdateContextSource.NestingTable, new Func<Nesting_Table>(this.LoadNestingTable));
				}
			}
		}

		/// <summary>
		/// Each rebuild replaces cam3D with a new model that holds one fresh NestingPart, so values
		/// from earlier builds are lost. Load has to run before UpdatePart and UpdateNesting
		/// because they read the tables it registers through the context.
		/// </summary>
		public override void UpdateCam3D(bool forceUpdate = false)
		{
			ValvoNia.Cad.Cam3D.Optimizing.NestingPart nestingPart;
			object obj = this.lockUpdate3D;
			lock (obj)
			{
				if (base.cam3D == null || forceUpdate)
				{
					if (this.NestdetBaseRow != null)
					{
						this.Load();
						nestingPart = new ValvoNia.Cad.Cam3D.Optimizing.NestingPart();
						base.cam3D = new global::ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Nester);
						base.cam3D.Optimizing.Parts.Add(nestingPart);
						if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.Row))
						{
							this.UpdateRowValues();
						}
						if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.Table))
						{
							this.UpdatePart();
						}
						if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.NestingRow) || base.Context.Level == Cam3DUpdateLevel.NestingTable)
						{
							this.UpdateNesting();
						}
					}
				}
			}
		}

		/// <summary>
		/// A forced update at FullTable lowers the context level to Level3 before rebuilding, which
		/// changes which steps UpdateCam3D and AddPartCam3D run. Any exception from GetGraphics
		/// leaves graphics null. When the model has no parts, the previous graphics stay.
		/// </summary>
		public override void UpdateGraphics(bool forceUpdate = false)
		{
			if (this.graphics == null || forceUpdate)
			{
				if (this.NestdetBaseRow != null)
				{
					if (base.Context.Level == Cam3DUpdateLevel.FullTable && forceUpdate)
					{
						base.Context.Level = Cam3DUpdateLevel.Level3;
					}
					if (forceUpdate || base.cam3D == null)
					{
						this.UpdateCam3D(forceUpdate);
					}
					if (base.cam3D != null)
					{
						if (base.cam3D != null)
						{
							if (base.cam3D != null)
							{
								if (this.NestdetBaseRow != null)
								{
									if (base.cam3D.Optimizing.Parts != null)
									{
										if (base.cam3D.Optimizing.Parts.Count > 0)
										{
											try
											{
												ValvoNia.Cad.Cam3D.Optimizing.NestingPart first = base.cam3D.Optimizing.Parts.GetFirst();
												this.graphics = first.GetGraphics(false);
											}
											catch
											{
												this.graphics = null;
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
		/// Quantity and Guid are changed only when their columns hold a value; a DBNull quantity
		/// keeps the part's existing Quantity.
		/// </summary>
		private void UpdateRowValues()
		{
			if (base.cam3D != null)
			{
				if (this.NestdetBaseRow != null)
				{
					if (base.cam3D.Optimizing.Parts != null)
					{
						if (base.cam3D.Optimizing.Parts.Count > 0)
						{
							ValvoNia.Cad.Cam3D.Optimizing.NestingPart first = base.cam3D.Optimizing.Parts.GetFirst();
							if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(this.NestdetBaseRow.NED_QTY))
							{
								first.Quantity = this.NestdetBaseRow.NED_QTY.ToInt32(0);
							}
							if (this.NestdetRow != null)
							{
								if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(this.NestdetRow.NED_GUID))
								{
									first.Guid = this.NestdetRow.NED_GUID.ToString();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// An existing part manager is reused. Otherwise the part row is looked up by PCE_ID in the
		/// context's part table, and its manager comes from the table manager when there is one, or
		/// else from the row itself. ProjectId is copied from whatever part the nesting part
		/// resolves to, even when no part was linked in this call.
		/// </summary>
		private void UpdatePart()
		{
			if (base.cam3D != null)
			{
				if (this.NestdetBaseRow != null)
				{
					if (base.cam3D.Optimizing.Parts != null)
					{
						ValvoNia.Cad.Cam3D.Optimizing.NestingPart first;
						Core.Cad.Cam3D.ProjectStructure.Part part;
						if (base.cam3D.Optimizing.Parts.Count > 0)
						{
							first = base.cam3D.Optimizing.Parts.GetFirst();
							if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(this.NestdetBaseRow.PCE_ID) && this.NestdetBaseRow.PCE_ID.ToInt32(0) > -1)
							{
								if (this.partManager != null)
								{
									if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.FullTable))
									{
										this.partManager.UpdateGraphics(false);
									}
									this.AddPartCam3D();
								}
								else if (base.Context.ContainTable(Cam3DUpdateContextSource.PartTable))
								{
									// DataRowCollection.Find needs a primary key on the table and
									// throws MissingPrimaryKeyException without one.
									DataRow dataRow = base.Context.GetTable(Cam3DUpdateContextSource.PartTable).Rows.Find(this.NestdetBaseRow.PCE_ID.ToInt32(0));
									if (dataRow != null)
									{
										Part_Row part_Row = (Part_Row)((SP_DataRow)dataRow).Row;
										if (part_Row != null)
										{
											Cam3DPartTableManager cam3DPartTableManager = ((this.NestdetTableManager != null) ? this.NestdetTableManager.PartTableManager : null);
											if (cam3DPartTableManager != null)
											{
												this.partManager = this.NestdetTableManager.PartTableManager.GetRowManager<Part_Row>(part_Row);
											}
											else
											{
												this.partManager = (Cam3DPartRowManager)part_Row.GetManager(false);
											}
											this.AddPartCam3D();
										}
									}
								}
							}
							part = first.GetPart();
							if (part != null)
							{
								if (part.GetProject() != null)
								{
									first.ProjectId = part.GetProject().Id;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Merges the part's model, taken at the current level, into this model. A returned index
		/// of -1 means the merge failed, and nothing else is set. Drawing and assembly names come
		/// from the row and fall back to the visualisation table by id: with DWG_NAM blank and
		/// DWG_ID 12, the filter "DWG_ID = 12" takes the first match's Name column. An id that
		/// cannot be resolved is stored as -1.
		/// </summary>
		private void AddPartCam3D()
		{
			if (this.partManager != null)
			{
				if (base.cam3D != null)
				{
					Cam3DUpdateLevel level = base.Context.Level;
					global::ValvoNia.Cad.Cam3D.Cam3D cam3D = this.partManager.GetCam3D(level);
					if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.FullTable))
					{
						this.partManager.UpdateGraphics(false);
					}
					int num = Cam3DManager.AddCam3D(base.cam3D, cam3D);
					if (num > -1)
					{
						ValvoNia.Cad.Cam3D.Optimizing.NestingPart first = base.cam3D.Optimizing.Parts.GetFirst();
						first.PartId = num;
						Nestdet_Row nestdet_Row = this.Row as Nestdet_Row;
						ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
						if (nestdet_Row != null)
						{
							part = base.cam3D.ProjectStructure.Parts.GetItemById(num);
							Drawing drawing = null;
							Assembly assembly = null;
							if (part != null)
							{
								string text = nestdet_Row.DWG_NAM.ToStringValue(string.Empty).Trim();
								string text2 = nestdet_Row.ASS_NAM.ToStringValue(string.Empty).Trim();
								if (text == string.Empty || text2 == string.Empty)
								{
									if (this.partManager.Context.ContainTable(Cam3DUpdateContextSource.VisualisationDrawingAndAssembly))
									{
										DataTable table = this.partManager.Context.GetTable(Cam3DUpdateContextSource.VisualisationDrawingAndAssembly);
										if (text == string.Empty && !nestdet_Row.DWG_ID.IsNullOrDbNull() && table.Columns.Contains("DWG_ID"))
										{
											// The filter is built by formatting the id into the
											// expression text, and only the first matching row is
											// used.
											DataRow[] array = table.Select(string.Format("DWG_ID = {0}", nestdet_Row.DWG_ID));
											if (array != null && array.Length != 0)
											{
												text = array[0]["Name"].ToString().Trim();
											}
										}
										if (text2 == string.Empty && !nestdet_Row.ASS_ID.IsNullOrDbNull() && table.Columns.Contains("ASS_ID"))
										{
											DataRow[] array2 = table.Select(string.Format("ASS_ID = {0}", nestdet_Row.ASS_ID));
											if (array2 != null && array2.Length != 0)
											{
												text2 = array2[0]["ASS_NAM"].ToString().Trim();
											}
										}
									}
								}
								drawing = ((text != string.Empty) ? part.GetDrawing(text) : null);
								assembly = ((text2 != string.Empty) ? part.GetAssembly(text2) : null);
							}
							first.DrawingId = ((drawing != null) ? drawing.Id : (-1));
							first.AssemblyId = ((assembly != null) ? assembly.Id : (-1));
						}
						// At FullTable the part gets a clone of the part manager's graphics, so
						// the two models do not hold the same graphics instance.
						if (base.Context.IsMinimumLevel(Cam3DUpdateLevel.FullTable))
						{
							ValvoNia.Cad.Cam3D.ProjectStructure.Part part2 = first.GetPart();
							if (part2 != null)
							{
								if (this.partManager.Graphics != null)
								{
									PartObject partObject = (PartObject)this.partManager.Graphics.Clone();
									part2.SetGraphics(partObject);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// If the nesting part already has a NestingId, the nesting at that index is replaced and
		/// the method returns. Otherwise the nesting is added and its Id is stored on the part.
		/// Nothing changes when NES_ID is missing or negative, the nesting table is not in the
		/// context, or the row is not found.
		/// </summary>
		private void UpdateNesting()
		{
			if (base.cam3D != null)
			{
				if (this.NestdetBaseRow != null)
				{
					if (base.cam3D.Optimizing.Parts != null)
					{
						if (base.cam3D.Optimizing.Parts.Count > 0)
						{
							ValvoNia.Cad.Cam3D.Optimizing.NestingPart first = base.cam3D.Optimizing.Parts.GetFirst();
							if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(this.NestdetBaseRow.NES_ID) && this.NestdetBaseRow.NES_ID.ToInt32(0) > -1)
							{
								if (base.Context.ContainTable(Cam3DUpdateContextSource.NestingTable))
								{
									DataRow dataRow = base.Context.GetTable(Cam3DUpdateContextSource.NestingTable).Rows.Find(this.NestdetBaseRow.NES_ID.ToInt32(0));
									if (dataRow != null)
									{
										Nesting_Row nesting_Row = (Nesting_Row)((SP_DataRow)dataRow).Row;
										if (nesting_Row != null)
										{
											ValvoNia.Cad.Cam3D.Optimizing.Nesting nesting = (ValvoNia.Cad.Cam3D.Optimizing.Nesting)nesting_Row.ToCam3D(Array.Empty<object>());
											if (nesting != null)
											{
												if (first.NestingId > -1)
												{
													base.cam3D.Optimizing.Nestings[first.NestingId] = nesting;
													return;
												}
												base.cam3D.Optimizing.Nestings.Add(nesting);
												first.NestingId = nesting.Id;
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
		/// Called later by the context, so PCE_ID is read when the table is loaded and not when the
		/// loader is registered.
		/// </summary>
		private Part_Table LoadPartTable()
		{
			return Part_Factory.GetById(this.NestdetBaseRow.PCE_ID.ToInt32(0), false, false, false, null);
		}

		/// <summary>
		/// Like LoadPartTable, NES_ID is read when the context runs the loader.
		/// </summary>
		private Nesting_Table LoadNestingTable()
		{
			return Nesting_Factory.GetById(this.NestdetBaseRow.NES_ID.ToInt32(0));
		}

		/// <summary>
		/// Holds the linked part manager. It is null until UpdatePart finds a part or the setter
		/// assigns one, and it is cleared on dispose.
		/// </summary>
		private Cam3DPartRowManager partManager;
	}
}
