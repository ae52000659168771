/*
 * Maps the PRODUCTION_ENTITY table, where each row records a production entity by a numeric TYPE
 * and up to two keys, and builds the typed ProductionEntity objects that go with those rows.
 * GetProductionEntityRow finds a row by type and keys through a filter expression.
 * CreateProductionEntity makes a fresh row and an entity from a source row, and adds the row only
 * when an entity was built. SetProductionEntityOnProductionEntityTable walks the rows already
 * loaded and builds an entity for each known type. Saving goes through Production_Entity_Factory.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.Production
{
    public class Production_Entity_Table : Table<Production_Entity_Row>
    {
        // The id column descriptor (its Name) and the production-item code of the parts that the factory and
        // ProductionEntity_Bar (other-version pieces) read; PDE_TYP_PART: the Part entity type, chosen.
        public static class pde_id
        {
            public const string Name = "PDE_ID";
        }
        /// <summary>
        /// Holds the Part enum member's integer value in text form, so it can be compared with TYPE
        /// values held as strings.
        /// </summary>
        public static readonly string PDE_TYP_PART = ((int)ValvoNia.Base.Enums.ProductionEntityType.Part).ToString();
        public Production_Entity_Table(SP_DataTable dt) : base(dt)
        {
            
        }
        /// <summary>
        /// Sets the table name, the standard ID, GUID, MDATE and MTIME columns, a primary key on ID
        /// alone, and the entity-specific columns; sChampId names ID as the id field.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "PRODUCTION_ENTITY";
            CreateStandardColumn(STANDARD.ID, STANDARD.GUID, STANDARD.MDATE, STANDARD.MTIME);
            this.CreateKey(new string[] { STANDARD.ID });

            this.CreateColumn(
                    "GUID_E",
                    "TYPE",
                    "KEY_1",
                    "KEY_2",
                    "PART_ID_N",
                    "DESCRIPTION",
                    "PAT_ID_N",
                    "CARTON"
                );

            sChampId = STANDARD.ID;
        }

        protected override void GoFactorySave()
        {
            Production_Entity_Factory.Save(this);
        }

        public Production_Entity_Row GetProductionEntityRow(ProductionEntityType type, int key1)
        {
            // Passing null for key2 leaves KEY_2 out of the filter, so the lookup matches on TYPE
            // and KEY_1 only.
            return GetProductionEntityRow(type, key1, null); 
        }
        public Production_Entity_Row GetProductionEntityRow(ProductionEntityType type, object key1, object key2, bool check = false)
        {
            
            // The enum is cast to int so it matches the stored numeric TYPE; an enum value of 3
            // with key1 12 and key2 5 gives "TYPE=3 and KEY_1=12 and KEY_2=5".
            string filter = "TYPE=" + (int)type;
            // A null key adds no condition, so that column may hold any value.
            if (key1 != null)
                filter += " and KEY_1=" + (key1 == null ? 0 : key1);
            if (key2 != null)
                filter += " and KEY_2=" + (key2 == null ? 0 : key2);

            System.Data.DataRow[] drs = SelectDataRows(filter);
            Production_Entity_Row row = null;
            // Returns the first matching row, or with check set the first one whose Check is true;
            // if nothing matches or no row passes the check, null is returned.
            for (int i = 0; i < drs.Length; i++)
            {
                row = drs[i].ToSpRow<Production_Entity_Row>();
                if (check == false || row.Check)
                    break;

                // Cleared so that a rejected last row is not returned.
                row = null;

            }
            return row;
        }
        public ProductionEntity CreateProductionEntity(ProductionEntityType type, Row row, ProcessProductionData processProductionData)
        {
            // The new row is made against the underlying table and given to the entity
            // constructor, but it joins the table only once an entity exists.
            Production_Entity_Row reper = new Production_Entity_Row(GetTable());
            ProductionEntity pe = null;
            switch (type)
            {
                case ProductionEntityType.Bar:
                    var nestbarRow = (NormeLin.Plm.NestBar.NestBar_Row)row;
                    // A bar that has a nest id is always built as a plain bar.
                    if (nestbarRow.NST_ID != System.DBNull.Value)
                        pe = new ProductionEntity_Bar(reper, nestbarRow, processProductionData);
                    else
                    {
                        // Without a nest id, the bar becomes a SubBarT if its BAR_ID is a key in
                        // PartTableSsBar, or if the optimize-cutting part table has rows whose
                        // WOP_ID belongs to a PART with PAR_ID equal to the bar id; a null
                        // PartTable makes that second test false.
                        if (processProductionData.PartTableSsBar.FindPrimaryKey(new object[] { nestbarRow.BAR_ID.ToString() }) != null || (processProductionData.OptimizeCuttingViewTable.PartTable?.SelectDataRows("WOP_ID in (select WOP_ID from PART where PAR_ID=" + nestbarRow.BAR_ID.ToString().Trim() + ")").Length > 0))
                            pe = new ProductionEntity_SubBarT(reper, nestbarRow, processProductionData);
                        else
                            pe = new ProductionEntity_Bar(reper, nestbarRow, processProductionData);
                    }   
                    break;
                case ProductionEntityType.Part:
                    pe = new ProductionEntity_Part(reper, (Nestdet_Row)row, processProductionData);
                    break;
                case ProductionEntityType.Bundle:
                    pe = new ProductionEntity_Bundle(reper, (Bundle_Row)row, processProductionData);
                    break;
                case ProductionEntityType.Stock:
                    pe = new ProductionEntity_Stock(reper, (Neststk_Row)row, processProductionData);
                    break;
                case ProductionEntityType.BundleItem:
                    pe = new ProductionEntity_BundleItem(reper, (Bundle_Nestitem_Row)row, processProductionData);
                    break;
                case ProductionEntityType.Packet:
                    pe = new ProductionEntity_Packet(reper, (Bundle_Row)row, processProductionData);
                    break;
            }
            // For a type with no case, pe stays null, so no row is added and null is returned.
            if (pe != null)
                NewRow(reper);

            return pe;

        }
        /// <summary>
        /// Builds an entity from each stored row; this method keeps none of the objects it creates.
        /// </summary>
        public void SetProductionEntityOnProductionEntityTable(ProcessProductionData processProductionData)
        {
            for (int i = 0; i < Count; i++)
            {
                Production_Entity_Row productionRow = this[i];

                // A type value with no case below falls through to default and is skipped.
                ProductionEntityType type = (ProductionEntityType)productionRow.PDE_TYP.ToInt32(0);

                switch (type)
                {
                    case ProductionEntityType.Bar:
                        var nestbarRow = processProductionData.NestbarTable.FindPrimaryKey(new object[] { productionRow.PDE_KEY_1 });
                       // A bar whose row is missing from NestbarTable, or that has a nest id, is
                       // built as a plain bar.
                       if(nestbarRow==null || nestbarRow.NST_ID != System.DBNull.Value)
                            new ProductionEntity_Bar(productionRow, processProductionData);
                        else
                        {
                            // Only PartTableSsBar decides SubBarT here; the optimize-cutting part
                            // table used by CreateProductionEntity is not consulted.
                            if (processProductionData.PartTableSsBar.FindPrimaryKey(new object[] { nestbarRow.BAR_ID.ToString() }) != null)
                                new ProductionEntity_SubBarT(productionRow, processProductionData);
                            else
                                new ProductionEntity_Bar(productionRow, processProductionData);
                        }
                        break;
                    case ProductionEntityType.Part:
                        new ProductionEntity_Part(productionRow, processProductionData);
                        break;
                    case ProductionEntityType.Bundle:
                        new ProductionEntity_Bundle(productionRow, processProductionData);
                        break;
                    case ProductionEntityType.Stock:
                        new ProductionEntity_Stock(productionRow, processProductionData);
                        break;
                    case ProductionEntityType.BundleItem:
                        new ProductionEntity_BundleItem(productionRow, processProductionData);
                        break;
                    case ProductionEntityType.Packet:
                        new ProductionEntity_Packet(productionRow, processProductionData);
                        break;
                    default: break;
                }

            }
        }

    }
}
