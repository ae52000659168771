/*
 * Loads nestdet rows, gathers the distinct nesting ids and part ids they point to, and registers
 * loading tables for parts and nestings with the update context, depending on its level. OnLoad
 * creates the id collections and fills them through LoadParts, then hands LoadPart_Table and
 * LoadNesting_Table to AddLoadingTable as loaders that read those collections. When a part table
 * comes back, a child part table manager is built with the same context level and loaded. Update,
 * Clear and UpdateTableContext pass on to that child when it exists.
 */
namespace NormeLin.Plm.Cam3D
{
    using Microsoft.SqlServer.Server;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;

    using NormeLin;
    using NormeLin.Plm.Part;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.Nestdet;
    using Base;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;

    /// <summary>
    /// The CAD3D nestdet table manager.
    /// </summary>
    [DebuggerDisplay("NbRows={this.rows.Count}")]
    public sealed class Cam3DNestdetTableManager : Cam3DTableManager<Cam3DNestdetRowManager>
    {
        /// <summary>
        /// Part table manager.
        /// </summary>
        private Cam3DPartTableManager partTableManager;        

        /// <summary>
        /// Gets the part table manager.
        /// </summary>
        /// <value>The part table manager.</value>
        public Cam3DPartTableManager PartTableManager
        {
            get
            {
                return this.partTableManager;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NormeLin.Plm.Cam3D.Cam3DNestdetTableManager"/> class.
        /// </summary>
        /// <param name="table">Table.</param>
        public Cam3DNestdetTableManager(SOLVEVAN_Cam3DTableItem table) : base(table)
        {
        }

        /// <summary>
        /// Called when the data is loaded.
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();
            // Reset first so a load with no rows, or one where tables can't be added, keeps no
            // child manager from an earlier load.
            this.partTableManager = null;
            if (this.Rows != null && this.Rows.Count > 0)
            {
                // Rebuilt on every load with rows; the loaders given to AddLoadingTable read these
                // collections.
                this.nesIds = new HashSet<int>();
                this.partList = new List<SqlDataRecord>();
                this.LoadParts();
                if (this.Context.CanAddTables())
                {
                    if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.Main))
                    {
                        Part_Table partTable = null;
                        if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.Main))
                            partTable = this.Context.AddLoadingTable<Part_Table>(Cam3DUpdateContextSource.GetNesboObjectsTable, this.LoadPart_Table);
                        if(partTable != null)
                        {
                            // The child copies this context's level so it follows the same level
                            // checks.
                            partTableManager = new Cam3DPartTableManager(partTable)
                            {
                                Context =
                                {
                                    Level = this.Context.Level
                                }
                            };
                            partTableManager.Load();
                        }
                    }
                    // The nesting table is registered when the level is at least TableOnly, or is
                    // exactly FullButNoTable.
                    if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.TableOnly) || this.Context.Level == Cam3DUpdateLevel.FullButNoTable)
                        this.Context.AddLoadingTable<Nesting_Table>(Cam3DUpdateContextSource.GetNestingTable, LoadNesting_Table);
                }
            }
        }

        /// <summary>
        /// Update tables.
        /// </summary>
        public override void UpdateTableContext()
        {
            // Own rows are reloaded before the child part manager updates its context.
            this.Update(true);
            if (this.partTableManager != null)
            {
                this.partTableManager.UpdateTableContext();
            }
        }

        /// <summary>
        /// Update the data from database.
        /// </summary>
        /// <param name="initCheckingState">if set to <c>true</c> [initialize checking state].</param>
        public override void Update(bool updateTable = false, bool initCheckingState = true, bool updateWeight = false)
        {
            // While updating is suspended the call does nothing and current rows stay as they are.
            if (!this.Context.SuspendUpdating)
            {
                // Clear also clears the child part manager before the data is loaded again.
                this.Clear();
                this.Load();
                if (this.Rows != null && this.Rows.Count > 0)
                {
                    for (int i = 0; i < this.Rows.Count; i++)
                    {
                        this.Rows[i].Update(true);
                    }
                    // Outside Complete mode this manager is added once to the table's manager
                    // list; the Contains check stops duplicate entries.
                    if (this.Context.Mode != Cam3DUpdateMode.Complete)
                    {
                        if (!this.Table.Managers.Contains(this))
                            this.Table.Managers.Add(this);
                    }
                }
            }
        }

        /// <summary>
        /// Clear this instance.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            if (this.partTableManager != null)
            {
                this.partTableManager.Clear();
            }
        }

        // Datatable Load

        private Part_Table LoadPart_Table()
        {
            // Builds the part table from the one-column id records made in LoadParts.
            return Part_Factory.GetFromParts(partList);
        }

        private Nesting_Table LoadNesting_Table()
        {
            return Nesting_Factory.GetByIds(nesIds);
        }


        HashSet<int> nesIds;
        List<SqlDataRecord> partList;

        /// <summary>
        /// Needs nesIds and partList already created, as OnLoad does; every row's Row must be a
        /// Nestdet_Row or the cast throws.
        /// </summary>
        private void LoadParts()
        {
            SortedSet<int> partIds = new SortedSet<int>();
            int tmpValue;
            int id;
            for (int i = 0; i < Rows.Count; ++i)
            {
                id = ((Nestdet_Row)this.Rows[i].Row).NES_ID.ToInt32();
                // Each nesting id is kept once however many rows share it.
                if (!nesIds.Contains(id))
                    nesIds.Add(id);
                tmpValue = ((Nestdet_Row)this.Rows[i].Row).PCE_ID.ToInt32();
                // Negative part ids are skipped and repeats add nothing; rows with PCE_ID 5, 5,
                // -1, 7 yield two records, 5 then 7, in the order they first appear.
                if (tmpValue > -1 && !partIds.Contains(tmpValue))
                {

                    {
                        // Each record has a single Int column and holds one part id.
                        SqlDataRecord record = new SqlDataRecord(new SqlMetaData[] {
                            new SqlMetaData(global::lm.iwe(1878239),SqlDbType.Int)
                        });
                        partList.Add(record);
                        record.SetInt32(0, tmpValue);
                    }
                    partIds.Add(tmpValue);
                }
            }
        }
    }
}
