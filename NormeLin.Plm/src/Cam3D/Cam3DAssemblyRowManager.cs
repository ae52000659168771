/*
 * Builds the in-memory Cam3D model and the preview graphics for a single assembly row. OnLoad
 * queues table loaders on the shared context according to its update level. UpdateCam3D then calls
 * Load and builds the model in a fixed order: assembly name, then project, drawings and assembly
 * items, then parts with the main part, then welds. UpdateGraphics may first switch the context
 * level between the part-graphic and weld-graphic previews. It then either draws a light preview
 * straight from stored part graphics or builds the full model and asks its first assembly for
 * graphics. Apart from one direct query in UpdateGraphics, every table is read through the
 * context, so a level's loaders must be queued before the builders run, and all builders share the
 * cam3D and graphics fields of the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using NormeLin;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyWeld;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartGraphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Items;
using Jalvavel.Graphics.Metadata;
using ASS_TOO = ValvoNia.Cad.Cam3D.Toolings.AssemblyTooling;
using ASS_WEL = ValvoNia.Cad.Cam3D.Toolings.AssemblyWeld;

namespace NormeLin.Plm.Cam3D
{
	/// <summary>
	/// Row manager for an assembly row. The debugger display casts the underlying row to
	/// Assembly_Base_Row to show its piece id and name. Every builder below works on the first
	/// assembly of a Cam3D of type Assembly.
	/// </summary>
	[DebuggerDisplay("ASS_ID={((Assembly_Base_Row)this.row).PCE_ID}, ASS_NAM={((Assembly_Base_Row)this.row).ASS_NAM}")]
	public sealed class Cam3DAssemblyRowManager : Cam3DRowManager
	{
		#region Properties

		/// <summary>
		/// Uses a direct cast, so a row that is not an Assembly_Base_Row throws
		/// InvalidCastException here rather than returning null. The null checks elsewhere in this
		/// class only cover a missing row.
		/// </summary>
		public Assembly_Base_Row AssemblyBaseRow
		{
			get
			{
				return (Assembly_Base_Row)this.Row;
			}
		}

		/// <summary>
		/// Unlike AssemblyBaseRow, this returns null when the row is only the base type, so callers
		/// can tell the two row kinds apart without catching a cast exception.
		/// </summary>
		public Assembly_Row AssemblyRow
		{
			get
			{
				if (this.Row is Assembly_Row)
					return (Assembly_Row)this.Row;
				else
					return null;
			}
		}

		/// <summary>
		/// Returns null when the manager has no table. A table of another manager type still fails
		/// on the direct cast.
		/// </summary>
		public Cam3DAssemblyTableManager AssemblyTableManager
		{
			get
			{
				if (this.Table != null)
					return (Cam3DAssemblyTableManager)this.Table;
				else
					return null;
			}
		}

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Does not check the row type, unlike the two constructors below.
        /// </summary>
        public Cam3DAssemblyRowManager() : base()
        {
        }

        /// <summary>
        /// Rejects any row whose Type is not Cam3DItemType.Assembly by throwing an
        /// ArgumentException with a translated message, so the casts in the properties above can
        /// rely on an assembly row.
        /// </summary>
        public Cam3DAssemblyRowManager(SOLVEVAN_Cam3DRowItem row) : base(row)
        {
            if (row.Type != Cam3DItemType.Assembly)
            {
                throw new ArgumentException(LanguageTools.Translation((int)TranslationItems.DataRowCam3DException));
            }
        }

        /// <summary>
        /// Performs the same type check as the single-argument constructor and also passes the
        /// owning assembly table manager to the base class.
        /// </summary>
        public Cam3DAssemblyRowManager(SOLVEVAN_Cam3DRowItem row, Cam3DAssemblyTableManager parent) : base(row, parent)
        {
            if (row.Type != Cam3DItemType.Assembly)
            {
                throw new ArgumentException(LanguageTools.Translation((int)TranslationItems.DataRowCam3DException));
            }
        }

        #endregion Constructor

        #region Functions

        /// <summary>
        /// Registers the loaders for every table the current detail level needs. The loaders are
        /// only queued here and run later through the context. Nothing is queued when the context
        /// accepts no more tables, or when ASS_ID is null or negative.
        /// </summary>
        protected override void OnLoad()
		{
			// The ASS_ID test is repeated inside each builder, so an assembly without a valid id
			// reaches the builders with no tables and they add nothing.
			if (this.Context.CanAddTables() == true &&
                CompareFunctions.NullOrDbNull(this.AssemblyBaseRow.ASS_ID) == false && this.AssemblyBaseRow.ASS_ID.ToInt32(0) > -1)
			{
				// Queues the assembly's parts by ASS_ID. PartRowUpdateCam3D and the preview
				// builder both read this table.
				if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyNestableParts))
                    this.Context.AddLoadingTable(Cam3DUpdateContextSource.Cam3DPart, delegate() { return Part_Factory.GetByAssId(this.AssemblyBaseRow.ASS_ID.ToInt32(0), true, false, false, false, null, false, false, default(CheckPartFilter)); });
                
                // At the part-graphic level, two tables are queued. One holds the per-placement
                // rows (part id, item ids, matrices) that AssemblyPartItemCam3DUpdateGraphics
                // groups by part. The other holds the stored graphics rows for those parts.
                if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyPartGraphic))
                {
                    this.Context.AddLoadingDataTable(Cam3DUpdateContextSource.Cam3DPreviewInternGuids, delegate () { return Assembly_Factory.GetAssemblyPartItems(this.AssemblyBaseRow.ASS_ID.ToInt32(0)); });
                    this.Context.AddLoadingTable(Cam3DUpdateContextSource.Cam3DPartGraphic, delegate () { return PartGraphics_Factory.GetByAssId(this.AssemblyBaseRow.ASS_ID.ToInt32(0)); });
                }
                // AssemblyGraphic needs the assembly items but no project data, so it is excluded
                // here.
                if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyItems) && this.Context.Level != Cam3DUpdateLevel.AssemblyGraphic)
                {
                    // AssemblyItems and AssemblyDrawings use plain project rows. Every other level
                    // at or above AssemblyItems reads the ventilation variant, which carries the
                    // data used to split items by ASS_VEN_ID.
                    if (this.Context.Level == Cam3DUpdateLevel.AssemblyItems || this.Context.Level == Cam3DUpdateLevel.AssemblyDrawings)
                        this.Context.AddLoadingDataTable(Cam3DUpdateContextSource.Cam3DProjects, delegate () { return Assembly_Factory.GetProject(this.AssemblyBaseRow.ASS_ID.ToInt32(0)); });
                    else
                    {
                        this.Context.AddLoadingDataTable(Cam3DUpdateContextSource.Cam3DProjects, delegate () { return Assembly_Factory.GetProjectVentilation(this.AssemblyBaseRow.ASS_ID.ToInt32(0)); });

						// Drawing items are queued only on the ventilation branch. At
						// AssemblyItems and AssemblyDrawings, the assembly-item builder therefore
						// finds no Cam3DDrawingsItem table and creates no assembly items.
						if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyDrawingsItems))
							this.Context.AddLoadingDataTable(Cam3DUpdateContextSource.Cam3DDrawingsItem, delegate () { return Assembly_Factory.GetProjectItems(this.AssemblyBaseRow.ASS_ID.ToInt32(0)); });
                	}
				}
				// Unlike the project block above, this block also runs at AssemblyGraphic, so the
				// item and first-item tables are queued at every level from AssemblyItems upward.
				if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyItems))
				{
					this.Context.AddLoadingDataTable(Cam3DUpdateContextSource.Cam3DAssemblyItem, delegate() { return Assembly_Factory.GetAssemblyItems(this.AssemblyBaseRow.ASS_ID.ToInt32(0)); });
					this.Context.AddLoadingDataTable(Cam3DUpdateContextSource.Cam3DAssemblyFirstItem, delegate() { return Assembly_Factory.GetFirstAssemblyItems(this.AssemblyBaseRow.ASS_ID.ToInt32(0)); });

					// Welds are loaded only when the toolings come from secondary parts.
					if (this.Context.ToolingsSource == Cam3DUpdateToolingsSource.SecondaryParts)
						this.Context.AddLoadingTable(Cam3DUpdateContextSource.Cam3DWelds, delegate() { return AssemblyWeld_Factory.GetByIdWithGuids(this.AssemblyBaseRow.ASS_ID.ToInt32(0), false); });
				}
            }
        }

        /// <summary>
        /// Rebuilds the model under lockUpdate3D so concurrent callers do not build it twice. The
        /// order matters: the assembly items and drawings are created before the parts, and welds
        /// come last because they read the first-item and drawing-item tables.
        /// </summary>
        public override void UpdateCam3D(bool forceUpdate = false)
        {
			// The lock covers both the null test and the rebuild. Two threads cannot both see
			// cam3D as null and build it twice, and a reader cannot see a half-built model replace
			// the old one inside this method.
			lock (lockUpdate3D)
			{
				// An existing model is reused unless forceUpdate is set. Callers that changed the
				// context level must pass true to get a model built for the new level.
				if (cam3D == null || forceUpdate == true)
		        {
					if (this.AssemblyBaseRow != null)
					{
						#region Init
						// Load runs the loaders registered in OnLoad before any table is read.
						this.Load();
						// Only one assembly is ever added. Every builder below reads it back with
						// Assemblies.GetFirst(), so the builders also rely on this Add having run
						// first.
						ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = new ValvoNia.Cad.Cam3D.ProjectStructure.Assembly();

						this.cam3D = new ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Assembly);
						this.cam3D.ProjectStructure.Assemblies.Add(assembly);

						// Copies only the assembly name and description onto the new assembly.
						if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyDisplayItem))
							this.AssemblyRowUpdateCam3D();

						// Ventilation and WeldGraphic sit below AssemblyDrawingsItems but still
						// need the assembly items.
						if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyDrawingsItems) == true ||
								this.Context.Level == Cam3DUpdateLevel.AssemblyVentilation || this.Context.Level == Cam3DUpdateLevel.AssemblyWeldGraphic)
							this.AssemblyPartItemCam3DUpdateCam3D();

						// Parts come after the assembly items so that the primary part can be
						// found by name in the structure that the parts just filled.
						if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyNestableParts))
							this.PartRowUpdateCam3D();

						// Welds come last. Their conversion reads the first-item and drawing-item
						// tables and resolves ids against the assembly built above. Without a
						// queued Cam3DWelds table (toolings not from secondary parts), this adds
						// nothing.
						if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyItems))
							this.AssemblyWeldUpdateCam3D();
						#endregion Init
					}
                }
			}
        }

		/// <summary>
		/// Switches between the part-graphic and weld-graphic levels when the welds-in-preview
		/// setting is on. A forced update first drops the level to AssemblyGraphic. When the level
		/// is switched, forceUpdate is cleared so the new level is used without a full rebuild.
		/// </summary>
		public override void UpdateGraphics(bool forceUpdate = false)
		{
			// A cached preview is returned unchanged unless forceUpdate is set.
			if (this.graphics == null || forceUpdate == true)
			{
				if (this.AssemblyBaseRow != null)
				{
					// The level switch only happens when the context is at one of the two preview
					// levels. On a forced update, the level is first reset to AssemblyGraphic, and
					// stays there when the welds parameter or the preview setting does not call
					// for a switch.
					if (this.Context.Level == Cam3DUpdateLevel.AssemblyPartGraphic)
					{
						if (forceUpdate == true)
							this.Context.Level = Cam3DUpdateLevel.AssemblyGraphic;
						// Both the global welds parameter and the local preview option must be on
						// before the weld preview is chosen. Clearing forceUpdate then sends the
						// call down the full-model path without forcing UpdateCam3D to rebuild a
						// model that already exists.
						if (ValvoNia.Base.Param.Welds == true)
						{
							if (ValvoNia.Cad.LocalSettings.GraphicOptions.AssemblyPreviewShowWelds == true)
							{
								this.Context.Level = Cam3DUpdateLevel.AssemblyWeldGraphic;
								forceUpdate = false;
							}
						}
					}
					else if (this.Context.Level == Cam3DUpdateLevel.AssemblyWeldGraphic)
					{
						if (forceUpdate == true)
							this.Context.Level = Cam3DUpdateLevel.AssemblyGraphic;
						if (ValvoNia.Base.Param.Welds == true)
						{
							if (ValvoNia.Cad.LocalSettings.GraphicOptions.AssemblyPreviewShowWelds == false)
							{
								// Returning to the part-graphic preview uses Context.ForceLevel
								// rather than assigning Level as the other branches do.
								this.Context.ForceLevel(Cam3DUpdateLevel.AssemblyPartGraphic);
								forceUpdate = false;
							}
						}
					}
					// This query runs against the database on every call. An assembly without part
					// items gets no graphics.
					DataRowCollection drcAssemblies = NormeLin.Plm.Assembly.Assembly_Factory.GetAssemblyPartItems(this.AssemblyBaseRow.ASS_ID.ToInt32(0)).Rows;
					// A null collection does not stop the method; only an empty one clears the
					// graphics and returns.
					if (drcAssemblies != null && drcAssemblies.Count == 0)
					{
						this.graphics = null;
						return;
					}

					// The lighter levels draw the preview from part graphics alone without
					// building cam3D. Weld graphics and drawing items need the full model.
					if (forceUpdate == false && this.Context.IsMinimumLevel(Cam3DUpdateLevel.AssemblyPartGraphic) == true &&
							this.Context.Level != Cam3DUpdateLevel.AssemblyWeldGraphic && this.Context.Level != Cam3DUpdateLevel.AssemblyDrawingsItems)
					{
						// Load runs the queued loaders. The preview is then built from part
						// graphics alone, and this.cam3D is only read by that builder if an
						// earlier full build left one behind.
						this.Load();
						this.AssemblyPartItemCam3DUpdateGraphics();
						return;
					}

					// UpdateCam3D gets the current forceUpdate, so after the level switch above it
					// builds only when no model exists yet.
					if (forceUpdate == true || this.cam3D == null)
						this.UpdateCam3D(forceUpdate);

					if (this.cam3D != null)
					{
						if (this.AssemblyBaseRow != null)
						{
							// A model without assemblies leaves this.graphics as it was, and no
							// exception is raised.
							if (this.cam3D.ProjectStructure.Assemblies != null && this.cam3D.ProjectStructure.Assemblies.Count > 0)
							{
								try
								{
									// This call first fills this.graphics with a
									// ProjectPreviewObject built from part graphics. GetGraphics
									// on the first assembly then receives that object, and its
									// result replaces it.
									this.AssemblyPartItemCam3DUpdateGraphics();
									if (this.graphics != null)
									{
										ValvoNia.Cad.Cam3D.ProjectStructure.Assembly firstAssembly = this.cam3D.ProjectStructure.Assemblies.GetFirst();
										this.graphics = firstAssembly.GetGraphics(true, this.graphics as ProjectPreviewObject);
									}
								}
								catch
								{
									// Any failure while building or combining graphics leaves the
									// manager with no preview instead of propagating.
									this.graphics = null;
								}
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Adds the cam3D of every loaded part to the assembly model and marks the primary part
        /// ASS_PRI as its main part, matching them by part name.
        /// </summary>
        private void PartRowUpdateCam3D()
        {
            // Stays null when no part rows were loaded. Both the part loop and the primary-part
            // lookup are then skipped, but MainPartId keeps whatever value the new assembly has.
            Part_Table partTable = null;

            if (this.cam3D != null && this.AssemblyBaseRow != null && this.cam3D.ProjectStructure.Assemblies != null && this.cam3D.ProjectStructure.Assemblies.Count > 0)
            {
                ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = this.cam3D.ProjectStructure.Assemblies.GetFirst();

                // Reads the part rows that OnLoad queued at AssemblyNestableParts and above.
                if (this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DPart) == true)
                {
                    DataTable dataTable = this.Context.GetTable(Cam3DUpdateContextSource.Cam3DPart);
                    if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
                    {
                        // The typed Part_Table is reached through the first row, so an empty table
                        // yields no parts.
                        Part_Row dataRow = dataTable.Rows[0].ToSpRow<Part_Row>();
                        if (dataRow != null)
                        {
                            partTable = dataRow.Table as Part_Table;
                        }
                    }
                }

                if (partTable != null)
                {
                    #region Parts

                    // A separate part table manager loads each part with its own context, so its
                    // level can differ from the assembly's level.
                    Cam3DPartTableManager partTableManager = new Cam3DPartTableManager(partTable);
                    // The graphic and drawing levels still need each part's drawing items, so the
                    // parts are loaded at AssemblyDrawingsItems.
                    if (this.Context.Level == Cam3DUpdateLevel.AssemblyPartGraphic || this.Context.Level == Cam3DUpdateLevel.AssemblyDrawings ||
                            this.Context.Level == Cam3DUpdateLevel.AssemblyWeldGraphic)
                        partTableManager.Context.Level = Cam3DUpdateLevel.AssemblyDrawingsItems;
                    else
                        partTableManager.Context.Level = this.Context.Level;
                    // Load runs the part loaders queued for the part level chosen above, before
                    // any part's cam3D is read.
                    partTableManager.Load();

                    for (int i = 0; i < partTableManager.Rows.Count; i++)
                    {
                        // Each part's model is requested at the assembly's level, not at the level
                        // the part manager was loaded with. AddCam3D then merges it into the
                        // assembly's cam3D, which fills ProjectStructure.Parts.
                        ValvoNia.Cad.Cam3D.Cam3D cam3DTemp = partTableManager.Rows[i].GetCam3D(this.Context.Level);
                        Cam3DManager.AddCam3D(this.cam3D, cam3DTemp);
                    }
                    #endregion Parts
                }

                #region Primary Part
                // ASS_PRI is matched to a loaded part row by primary key, then to the cam3D part
                // by name. For example, ASS_PRI 15 finds the part row with id 15, and its PCE_NAM
                // is looked up in Parts. A missing row or name leaves MainPartId unchanged.
                if (CompareFunctions.NullOrDbNull(this.AssemblyBaseRow.ASS_PRI) == false)
                {
                    int ASS_PRI = this.AssemblyBaseRow.ASS_PRI.ToInt32(-1);
                    if (ASS_PRI > -1)
                    {
                        if (partTable != null)
                        {
                            Part_Row partRow = partTable.FindPrimaryKey(ASS_PRI);
                            if (partRow != null)
                            {
                                string name = partRow.PCE_NAM.ToString();
                                ValvoNia.Cad.Cam3D.ProjectStructure.Part part = this.cam3D.ProjectStructure.Parts.FindByName(name);
                                if (part != null)
                                {
                                    assembly.MainPartId = part.Id;
                                }
                            }
                        }
                    }
                }
                #endregion Primary Part
            }
        }

        /// <summary>
        /// Copies the assembly's name and description onto the cam3D assembly. A null or DBNull
        /// field leaves the corresponding property at its default.
        /// </summary>
        private void AssemblyRowUpdateCam3D()
        {
            if ( this.cam3D != null && this.AssemblyBaseRow != null &&
                 this.cam3D.ProjectStructure.Assemblies != null && this.cam3D.ProjectStructure.Assemblies.Count > 0)
            {
                ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = this.cam3D.ProjectStructure.Assemblies.GetFirst();
                #region Assembly
                if (CompareFunctions.NullOrDbNull(this.AssemblyBaseRow.ASS_NAM) == false)
                {
                    assembly.Name = this.AssemblyBaseRow.ASS_NAM.ToString();
                }
                if (CompareFunctions.NullOrDbNull(this.AssemblyBaseRow.ASS_DES) == false)
                {
                    assembly.Description = this.AssemblyBaseRow.ASS_DES.ToString();
                }
                #endregion Assembly
            }
        }

        /// <summary>
        /// Turns the weld rows of this assembly into AssemblyWeld toolings, folding consecutive
        /// duplicates into one weld.
        /// </summary>
        private void AssemblyWeldUpdateCam3D()
        {
            // The same guards as the other builders apply: a cam3D with at least one assembly and
            // an assembly row must exist.
            if ( this.cam3D != null && this.AssemblyBaseRow != null &&
                 this.cam3D.ProjectStructure.Assemblies != null && this.cam3D.ProjectStructure.Assemblies.Count > 0)
            {
                ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = this.cam3D.ProjectStructure.Assemblies.GetFirst();

                #region Assembly Welds
                if (CompareFunctions.NullOrDbNull(this.AssemblyBaseRow.ASS_ID) == false && this.AssemblyBaseRow.ASS_ID.ToInt32(0) > -1)
                {
                    if (this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DWelds) == true)
                    {
                        // Selects only the weld rows of this assembly, for example "ASS_ID=12",
                        // from the welds table loaded by ASS_ID.
                        DataRow[] drWelds = this.Context.GetTable(Cam3DUpdateContextSource.Cam3DWelds).Select("ASS_ID=" + this.AssemblyBaseRow.ASS_ID.ToInt32(0).ToString());
                        if (drWelds != null)
                        {
                            for (int i = 0; i < drWelds.Length; i++)
                            {
                                // Each weld row is converted against the assembly being built. The
                                // first-item and drawing-item tables are passed when the context
                                // has them and null otherwise.
                                ASS_WEL assemblyWeld = (ASS_WEL)drWelds[i].ToSpRow<AssemblyWeld_Row>().ToCam3D(assembly,
                                    this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DAssemblyFirstItem) ? this.Context.GetTable(Cam3DUpdateContextSource.Cam3DAssemblyFirstItem) : null,
                                    this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DDrawingsItem) ? this.Context.GetTable(Cam3DUpdateContextSource.Cam3DDrawingsItem) : null);

                                // The tooling list is read again for every row, so a weld added on
                                // one pass is the last tooling seen on the next.
                                ValvoNia.Cad.Cam3D.Toolings.AssemblyToolings toolings = assembly.GetToolings();
                                if (toolings != null && toolings.Count > 0)
                                {
                                    // Welds are merged only with the tooling added just before.
                                    // Rows with the same main and secondary part and item ids and
                                    // a higher AssemblyItemId add their first guid and number to
                                    // that weld instead of becoming a new tooling. This relies on
                                    // the weld rows arriving in that order.
                                    ASS_WEL lastWeld = toolings[toolings.Count - 1] as ASS_WEL;
                                    // The cast uses "as", so a last tooling that is not an ASS_WEL
                                    // gives null here.
                                    if (lastWeld.MainPartId == assemblyWeld.MainPartId && lastWeld.MainPartItemId == assemblyWeld.MainPartItemId &&
                                        lastWeld.SecondaryPartId == assemblyWeld.SecondaryPartId && lastWeld.SecondaryPartItemId == assemblyWeld.SecondaryPartItemId &&
                                        lastWeld.AssemblyItemId < assemblyWeld.AssemblyItemId)
                                    {
                                        // Only the first guid and the first number of the merged
                                        // row are kept, and empty strings are skipped. Example:
                                        // rows with item ids 3 and 4 and the same main and
                                        // secondary part and item ids give one weld. That weld
                                        // holds row 3's guids and numbers plus row 4's first guid
                                        // and number.
                                        if (assemblyWeld.Guids != null && assemblyWeld.Guids.Count > 0 && string.IsNullOrEmpty(assemblyWeld.Guids[0]) == false)
                                            lastWeld.Guids.Add(assemblyWeld.Guids[0]);
                                        if (assemblyWeld.Numbers != null && assemblyWeld.Numbers.Count > 0 && string.IsNullOrEmpty(assemblyWeld.Numbers[0]) == false)
                                            lastWeld.Numbers.Add(assemblyWeld.Numbers[0]);
                                    }
                                    else
                                    {
                                        // A weld that differs in any part or item id, or whose
                                        // AssemblyItemId is not higher, starts a new tooling.
                                        assembly.AddTooling(assemblyWeld);
                                    }
                                }
                                else
                                {
                                    // With no toolings yet, the first weld row always becomes a
                                    // tooling.
                                    assembly.AddTooling(assemblyWeld);
                                }
                            }
                        }
                    }
                }
                #endregion Assembly Welds
            }
        }

        /// <summary>
        /// Builds the project, drawings and assembly items from the project rows, one item per
        /// ventilation run.
        /// </summary>
        private void AssemblyPartItemCam3DUpdateCam3D()
        {
            // Each project row describes a drawing of this assembly. The drawing-item rows under
            // it give the placements, and those are grouped into assembly items by ventilation id.
            if ( this.cam3D != null && this.AssemblyBaseRow != null &&
                 this.cam3D.ProjectStructure.Assemblies != null && this.cam3D.ProjectStructure.Assemblies.Count > 0)
            {
                ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = this.cam3D.ProjectStructure.Assemblies.GetFirst();
                #region Assembly Items
                if (CompareFunctions.NullOrDbNull(this.AssemblyBaseRow.ASS_ID) == false && this.AssemblyBaseRow.ASS_ID.ToInt32(0) > -1)
                {
                    if (this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DProjects) == true)
                    {
                        ValvoNia.Cad.Cam3D.ProjectStructure.Project project = null;
                        ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyDrawing assemblyDrawing = null;
                        // assemblyOrder, firstVentilationId, ventilationId and addAssemblyItem are
                        // declared outside the row loop. Their state carries across every project
                        // row and drawing of the assembly, not just one drawing.
                        int assemblyOrder = -1;
                        int firstVentilationId = -1;
                        int ventilationId = -1;
                        bool addAssemblyItem = true;
                        ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyItem assemblyItem = null;
                        DataRow dataRow;
                        ValvoNia.Cad.Cam3D.ProjectStructure.Drawing drawing;
                        AssemblyGuid assemblyGuid;
                        // Only project rows of this assembly are read, filtered by ASS_ID.
                        DataRow[] drAssemblies = this.Context.GetTable(Cam3DUpdateContextSource.Cam3DProjects).Select("ASS_ID=" + this.AssemblyBaseRow.ASS_ID.ToInt32(0).ToString());

                        for (int i = 0; i < drAssemblies.Length; i++)
                        {
                            dataRow = drAssemblies[i];

                            #region Project
                            // The project is built from the first row only; later rows are assumed
                            // to belong to the same project.
                            if (project == null)
                            {
                                project = new ValvoNia.Cad.Cam3D.ProjectStructure.Project();
                                // Name, description and the PSH_UP date come from the first row.
                                // FindItem keeps a project already present in the structure from
                                // being added a second time.
                                project.Name = dataRow["PCE_NAM"].ToString().Trim();
                                project.Description = dataRow["PCE_DES"].ToString().Trim();
                                project.LastUpdate = dataRow["PSH_UP"].ToDateTime(true);

                                if (this.cam3D.ProjectStructure.Projects.FindItem(project) == null)
                                {
                                    this.cam3D.ProjectStructure.Projects.Add(project);
                                }
                            }
                            #endregion Project

                            // Drawings are shared by name across the whole structure, so a drawing
                            // seen on an earlier row is reused and only its AssemblyDrawing link
                            // is looked up.
                            drawing = this.cam3D.ProjectStructure.Drawings.FindByName(dataRow["AGR_NAM"].ToString().Trim());
                            if (drawing == null)
                            {
                                #region Drawing
                                drawing = new ValvoNia.Cad.Cam3D.ProjectStructure.Drawing();
                                drawing.Name = dataRow["AGR_NAM"].ToString().Trim();
                                drawing.Description = dataRow["AGR_DES"].ToString().Trim();
                                // A null quantity becomes 0 through ToInt32(0). The drawing is
                                // linked to the project from the first row.
                                drawing.Quantity = dataRow["AGR_QUA"].ToInt32(0);
                                drawing.ProjectId = project.Id;
                                this.cam3D.ProjectStructure.Drawings.Add(drawing);

                                // The assembly-drawing link carries its own quantity, ASI_QUA,
                                // separate from the drawing's AGR_QUA, and is added only when the
                                // drawing itself is new.
                                assemblyDrawing = new AssemblyDrawing();
                                assemblyDrawing.Quantity = dataRow["ASI_QUA"].ToInt32(0);
                                assemblyDrawing.DrawingId = drawing.Id;

                                assembly.Drawings.Add(assemblyDrawing);
                                #endregion Drawing
                            }
                            else
                            {
                                // For a drawing created on an earlier row, the existing link of
                                // this assembly is looked up by drawing id.
                                assemblyDrawing = assembly.Drawings.FindDrawing(drawing.Id);
                            }

                            // Without the drawing-items table, only the project and drawings are
                            // built and no assembly items are created.
                            if (this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DDrawingsItem) == true)
                            {
                                DataTable dtAssemblies = this.Context.GetTable(Cam3DUpdateContextSource.Cam3DDrawingsItem);
                                string[] drFilters = new string[6];
                                drFilters[0] = "ASS_ID=";
                                drFilters[1] = dataRow["ASS_ID"].ToInt32(0).ToString();
                                drFilters[2] = " and AGR_ID=";
                                drFilters[3] = dataRow["AGR_ID"].ToInt32(0).ToString();
                                drFilters[4] = " and ASI_ID=";
                                drFilters[5] = dataRow["ASI_ID"].ToInt32(0).ToString();
                                // The filter selects the drawing-item rows for this one assembly
                                // row, for example "ASS_ID=12 and AGR_ID=4 and ASI_ID=7", so each
                                // assembly row only contributes its own items.
                                DataRow[] drAssembliesItems = dtAssemblies.Select(string.Concat(drFilters));

                                for (int j = 0; j < drAssembliesItems.Length; j++)
                                {
                                    DataRow drAssemblyItem = drAssembliesItems[j];
                                    // A null ASS_VEN_ID reads as 0, so rows without a ventilation
                                    // id share one group.
                                    int itemVentilationId = drAssemblyItem["ASS_VEN_ID"].ToInt32(0);

                                    // Consecutive rows with the same ASS_VEN_ID belong to one
                                    // assembly item, so a new item is created only when the id
                                    // changes. Once the id returns to the first one seen,
                                    // addAssemblyItem stays false for the rest of the loop and no
                                    // further items are added, even for ids that differ again.
                                    if (itemVentilationId != ventilationId)
                                    {
                                        // Trace for ids 5, 5, 6, 5, 7: the first 5 sets
                                        // firstVentilationId and adds an item. The second 5 is
                                        // skipped as unchanged. 6 adds a second item. The return
                                        // to 5 sets addAssemblyItem to false. 7 then adds nothing,
                                        // and ventilationId stays 6.
                                        if (ventilationId == -1)
                                            firstVentilationId = itemVentilationId;
                                        else if (itemVentilationId == firstVentilationId)
                                            addAssemblyItem = false;

                                        if (addAssemblyItem == true)
                                        {
                                            ventilationId = itemVentilationId;
                                            assemblyItem = new ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyItem();
                                            // assemblyDrawing comes from FindDrawing when the
                                            // drawing already existed; the item takes its Id, so
                                            // the drawing must already be registered on this
                                            // assembly.
                                            assemblyItem.AssemblyDrawingId = assemblyDrawing.Id;
                                            // Orders run 0, 1, 2, ... across all drawings of this
                                            // assembly, because assemblyOrder is shared by the
                                            // whole outer loop.
                                            assemblyItem.Order = ++assemblyOrder;

                                            if (CompareFunctions.NullOrDbNull(drAssemblyItem["ASS_MAT"]) == false)
                                            {
                                                try
                                                {
                                                    // ASS_MAT is a zipped byte blob. It is unzipped,
                                                    // turned into a string, and deserialized into a
                                                    // Matrix. Any failure is swallowed and the item
                                                    // keeps its default matrix.
                                                    Matrix transform = Matrix.Deserialize(ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])drAssemblyItem["ASS_MAT"])));
                                                    assemblyItem.Matrix = transform;
                                                }
                                                catch { }
                                            }

                                            // The item is added before its guid is filled in. The
                                            // guid is appended to the same object afterwards, so
                                            // it still shows up on the added item.
                                            assembly.AssemblyItems.Add(assemblyItem);

                                            // Guids are attached only when guid management is on.
                                            // Each of the external and internal guids is set only
                                            // when its column is not null, and each item gets one
                                            // guid from the first row of its ventilation group.
                                            if (ValvoNia.Base.Param.GestionGuid == true)
                                            {
                                                assemblyGuid = new AssemblyGuid();
                                                if (CompareFunctions.NullOrDbNull(drAssemblyItem["ASS_EGU"]) == false)
                                                    assemblyGuid.ExternalGuid = drAssemblyItem["ASS_EGU"].ToString().Trim();
                                                if (CompareFunctions.NullOrDbNull(drAssemblyItem["ASS_IGU"]) == false)
                                                    assemblyGuid.InternalGuid = drAssemblyItem["ASS_IGU"].ToString().Trim();
                                                assemblyItem.Guids.Add(assemblyGuid);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion Assembly Items
            }
        }
        
        /// <summary>
        /// Builds the preview from the stored part graphics: one PartGraphics per part, placed once
        /// for each row of the intern-guid table. Nothing is built when there are no parts or no
        /// graphics table.
        /// </summary>
        private void AssemblyPartItemCam3DUpdateGraphics()
        {
            if ( this.AssemblyBaseRow != null)
            {
                if (CompareFunctions.NullOrDbNull(this.AssemblyBaseRow.ASS_ID) == false && this.AssemblyBaseRow.ASS_ID.ToInt32(0) > -1)
                {
                    #region Assembly Graphics
                    // Every part row loaded for the assembly is collected. An empty list skips the
                    // whole preview build below.
                    List<Part_Row> partRows = new List<Part_Row>();

                    if (this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DPart) == true)
                    {
                        // Select with no filter returns all rows of the part table.
                        DataRow[] drItems = this.Context.GetTable(Cam3DUpdateContextSource.Cam3DPart).Select();
                        for (int i = 0; i < drItems.Length; i++)
                        {
                            Part_Row partRow = drItems[i].ToSpRow<Part_Row>();
                            partRows.Add(partRow);
                        }
                    }

                    // Maps each part id to the placements of that part. It ends up empty when
                    // there are no part rows or no intern-guid table.
                    Dictionary<int, List<AssemblyItemData>> partIdInternGuids = new Dictionary<int, List<AssemblyItemData>>();
                    if (partRows.Count > 0 && this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DPreviewInternGuids) == true)
                    {
                        int assemblyOrder = -1;
                        // Each row of the intern-guid table is one placement of a part, with its
                        // assembly and part-item matrices.
                        foreach (DataRow dataRow in this.Context.GetTable(Cam3DUpdateContextSource.Cam3DPreviewInternGuids).Rows)
                        {
                            AssemblyItemData assemblyItemData = new AssemblyItemData();
                            // Orders start at 0 and follow the row order of the preview table.
                            assemblyItemData.Order = ++assemblyOrder;
                            // Each null id becomes -1, and ToInt32(-1) also yields -1 for values
                            // it cannot convert.
                            assemblyItemData.PartId = (CompareFunctions.NullOrDbNull(dataRow["PCE_ID"]) == false ? dataRow["PCE_ID"].ToInt32(-1) : -1);
                            assemblyItemData.AssemblyItemId = (CompareFunctions.NullOrDbNull(dataRow["AGR_ID"]) == false ? dataRow["AGR_ID"].ToInt32(-1) : -1);
                            assemblyItemData.PartItemId = (CompareFunctions.NullOrDbNull(dataRow["ASI_ID"]) == false ? dataRow["ASI_ID"].ToInt32(-1) : -1);

                            // A missing matrix falls back to the 4x4 identity. Unlike the
                            // assembly-item path, a corrupt blob is not caught here and propagates
                            // to the caller.
                            assemblyItemData.AssemblyItemMatrix = (CompareFunctions.NullOrDbNull(dataRow["ASS_MAT"]) == false ?
                                Matrix.Deserialize(ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])dataRow["ASS_MAT"]))) :
                                Matrix.Identity(4));
                            assemblyItemData.PartItemMatrix = (CompareFunctions.NullOrDbNull(dataRow["PCE_MAT"]) == false ?
                                Matrix.Deserialize(ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])dataRow["PCE_MAT"]))) :
                                Matrix.Identity(4));

                            // Parts are grouped by PCE_ID; rows with a null PCE_ID all fall under
                            // key -1.
                            if (partIdInternGuids.ContainsKey(assemblyItemData.PartId) == false)
                                partIdInternGuids.Add(assemblyItemData.PartId, new List<AssemblyItemData>());
                            if (partIdInternGuids.ContainsKey(assemblyItemData.PartId) == true)
                                partIdInternGuids[assemblyItemData.PartId].Add(assemblyItemData);
                        }
                    }
                    #endregion Assembly Graphics
                    
                    #region Part Graphics
                    // Maps each part id to the PartGraphics built from that part's stored graphics
                    // rows.
                    Dictionary<int, Jalvavel.Graphics.PartGraphics> partIdGraphics = new Dictionary<int, Jalvavel.Graphics.PartGraphics>();
                    if (partIdInternGuids.Count > 0)
                    {
                        if (this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DPartGraphic) == true)
                        {
                            foreach (int partId in partIdInternGuids.Keys)
                            {
                                // Every part id that has placements gets an entry, even if no
                                // graphics rows match it, so a part can have an empty
                                // PartGraphics.
                                DataRow[] drItems = Context.GetTable(Cam3DUpdateContextSource.Cam3DPartGraphic).Select("PCE_ID=" + partId.ToString());
                                List<GraphicsItem> graphicsItems = new List<GraphicsItem>();
                                if (drItems != null)
                                {
                                    DataRow[] dataRows = drItems;
                                    for (int i = 0; i < dataRows.Length; i++)
                                    {
                                        // Each stored graphics row is converted into one
                                        // GraphicsItem.
                                        GraphicsItem graphicsItem = dataRows[i].ToSpRow<PartGraphics_Row>().ToCam3D();
                                        graphicsItems.Add(graphicsItem);
                                    }
                                }

                                // The new PartGraphics keeps its own Id unless a cam3D part with
                                // the same name is found below.
                                Jalvavel.Graphics.PartGraphics partGraphics = new Jalvavel.Graphics.PartGraphics();
                                // Each key of partIdInternGuids is unique, so this check always
                                // passes. The graphics id is set to the part id only when a part
                                // with the same name exists in cam3D.
                                if (partIdGraphics.ContainsKey(partId) == false)
                                {
                                    partIdGraphics.Add(partId, partGraphics);
                                    foreach (GraphicsItem graphicsItem in graphicsItems)
                                    {
                                        GraphicsData graphicsData = graphicsItem.GetGraphicsData();
                                        if (graphicsData != null && graphicsData.ItemData != null)
                                        {
                                            graphicsData.ItemData.ObjectType = ObjectType.Body;
                                            graphicsData.ItemData.EntityType = EntityType.PartItem;
                                            // Each graphics item is tagged as a part body and
                                            // points back to its PartGraphics through the id.
                                            graphicsData.ItemData.Id = partGraphics.Id;
                                        }
                                        partGraphics.AddItem(graphicsItem);
                                    }

                                    // On the light preview path, cam3D is null unless an earlier
                                    // full build created it. The graphics are then not attached to
                                    // any part and keep their own ids.
                                    if (this.cam3D != null)
                                    {
                                        if (this.cam3D.ProjectStructure.Parts != null && this.cam3D.ProjectStructure.Parts.Count > 0)
                                        {
                                            // The typed part table is reached again through the
                                            // first part row, the same way PartRowUpdateCam3D does
                                            // it, for each part id.
                                            Part_Table partTable = null;
                                            if (this.Context.ContainTable(Cam3DUpdateContextSource.Cam3DPart) == true)
                                            {
                                                DataTable dataTable = this.Context.GetTable(Cam3DUpdateContextSource.Cam3DPart);
                                                if (dataTable.Rows != null && dataTable.Rows.Count > 0)
                                                {
                                                    Part_Row dataRow = dataTable.Rows[0].ToSpRow<Part_Row>();
                                                    if (dataRow != null)
                                                    {
                                                        partTable = dataRow.Table as Part_Table;
                                                    }
                                                }
                                            }

                                            if (partTable != null)
                                            {
                                                Part_Row partRow = partTable.FindPrimaryKey(partId);
                                                if (partRow != null)
                                                {
                                                    string name = partRow.PCE_NAM.ToString();
                                                    if (this.cam3D.ProjectStructure.Parts != null && this.cam3D.ProjectStructure.Parts.Count > 0)
                                                    {
                                                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part = this.cam3D.ProjectStructure.Parts.FindByName(name);
                                                        if (part != null)
                                                        {
                                                            partGraphics.Id = part.Id;
                                                            foreach (GraphicsItem partGraphicsItem in graphicsItems)
                                                            {
                                                                GraphicsData partGraphicsData = partGraphicsItem.GetGraphicsData();
                                                                if (partGraphicsData != null && partGraphicsData.ItemData != null)
                                                                    partGraphicsData.ItemData.Id = partGraphics.Id;
                                                            }
                                                            // Once the ids match the cam3D part, the graphics
                                                            // are also attached to that part, so the full
                                                            // model's parts carry the same graphics as the
                                                            // preview.
                                                            part.SetGraphics(new Jalvavel.Graphics.PartObject(partGraphics));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            #region Assembly
                            // The preview object is rebuilt only when part-graphics rows were
                            // loaded. Otherwise this.graphics keeps its previous value.
                            this.graphics = new ProjectPreviewObject();

                            // Graphics are registered under the part id read from the rows, not
                            // under the possibly changed PartGraphics.Id.
                            if (partIdGraphics.Count > 0)
                            {
                                foreach (int partId in partIdGraphics.Keys)
                                {
                                    ((ProjectPreviewObject)this.graphics).AddPartGraphics(partId, partIdGraphics[partId]);
                                }

                                if (partIdInternGuids.Count > 0)
                                {
                                    // Placements are added grouped by part id, so the order they
                                    // are added in follows the dictionary keys rather than the
                                    // Order value set from the row sequence.
                                    foreach (int partId in partIdInternGuids.Keys)
                                    {
                                        foreach (AssemblyItemData assemblyItemData in partIdInternGuids[partId])
                                        {
                                            ((ProjectPreviewObject)this.graphics).AddAssemblyItem(assemblyItemData);
                                        }
                                    }
                                }
                            }
                            #endregion Assembly
                        }
                    }
                    #endregion Part Graphics
                }
            }
        }
        #endregion
    }
}
