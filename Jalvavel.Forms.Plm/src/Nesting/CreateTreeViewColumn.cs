/*
 * Builds the column layouts of DevComponents AdvTree nodes in the nesting tree. Each method
 * creates ColumnHeader objects, appends them to the given node's NodesColumns in a fixed order,
 * and gives every column a fixed width with sorting turned off. Header text is each French word
 * passed through Traduction.TradWord. When ValvoNia.Base.Param.bPhase is true, two extra columns
 * are inserted in the middle, so the positions of all later columns depend on that flag at the
 * moment of the call.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class CreateTreeViewColumn
    {
        /// <summary>
        /// Adds eight columns, or ten when bPhase is true, to node.NodesColumns.
        /// </summary>
        public static void AddItemColumns(DevComponents.AdvTree.Node node)
        {
            ColumnHeader itemLabelColumn = new ColumnHeader(Traduction.TradWord("Référence"));
            ColumnHeader itemDesignationColumn = new ColumnHeader(Traduction.TradWord("Désignation"));
            ColumnHeader itemNestingTypeColumn = new ColumnHeader(Traduction.TradWord("Fortement incomplet"));
            ColumnHeader itemRectangularExigencyColumn = new ColumnHeader(Traduction.TradWord("Diagonale"));
            ColumnHeader itemMatiereColumn = new ColumnHeader(Traduction.TradWord("Matière"));
            ColumnHeader itemEpaisseurColumn = new ColumnHeader(Traduction.TradWord("Ep."));
            ColumnHeader itemLongueurColumn = new ColumnHeader(Traduction.TradWord("Long."));
            ColumnHeader itemLargeurColumn = new ColumnHeader(Traduction.TradWord("Larg."));

            // The order of the Add calls sets each column's index, and these four always take
            // indexes 0 to 3.
            node.NodesColumns.Add(itemLabelColumn);
            node.NodesColumns.Add(itemDesignationColumn);
            node.NodesColumns.Add(itemNestingTypeColumn);
            node.NodesColumns.Add(itemRectangularExigencyColumn);

            // When set, the two extra columns land at indexes 4 and 5 and push Matière, Ep., Long.
            // and Larg. from indexes 4–7 to 6–9.
            if (ValvoNia.Base.Param.bPhase)
            {
                ColumnHeader itemObsoleteLabelColumn = new ColumnHeader(Traduction.TradWord("Notre Num."));
                ColumnHeader itemObsoleteColumn = new ColumnHeader(Traduction.TradWord("Redessin"));

                // These two get width 150 and sorting off inside the block because they exist only
                // here, and the shared settings further down never reach them.
                itemObsoleteLabelColumn.Width.Absolute = 150; itemObsoleteLabelColumn.SortingEnabled = false;
                node.NodesColumns.Add(itemObsoleteLabelColumn);
                itemObsoleteColumn.Width.Absolute = 150; itemObsoleteColumn.SortingEnabled = false;
                node.NodesColumns.Add(itemObsoleteColumn);
            }

            // Appended last, so their indexes depend on bPhase as traced above.
            node.NodesColumns.Add(itemMatiereColumn);
            node.NodesColumns.Add(itemEpaisseurColumn);
            node.NodesColumns.Add(itemLongueurColumn);
            node.NodesColumns.Add(itemLargeurColumn);

            // Sorting is switched off on all eight unconditional columns, so with the bPhase pair
            // no column this method adds is sortable.
            itemLabelColumn.SortingEnabled = false;
            itemMatiereColumn.SortingEnabled = false;
            itemEpaisseurColumn.SortingEnabled = false;
            itemLongueurColumn.SortingEnabled = false;
            itemLargeurColumn.SortingEnabled = false;
            itemRectangularExigencyColumn.SortingEnabled = false;
            itemNestingTypeColumn.SortingEnabled = false;
            itemDesignationColumn.SortingEnabled = false;

            // Absolute widths are 150 for the five text columns and 80 for Ep., Long. and Larg., a
            // total of 990 without bPhase and 1,290 with it.
            itemLabelColumn.Width.Absolute = 150;
            itemMatiereColumn.Width.Absolute = 150;
            itemEpaisseurColumn.Width.Absolute = 80;
            itemLongueurColumn.Width.Absolute = 80;
            itemLargeurColumn.Width.Absolute = 80;
            itemRectangularExigencyColumn.Width.Absolute = 150;
            itemNestingTypeColumn.Width.Absolute = 150;
            itemDesignationColumn.Width.Absolute = 150;
        }

        /// <summary>
        /// Follows the same pattern as AddItemColumns with a different set of eleven columns, or
        /// thirteen when bPhase is true; NodeType calls it for its 0 and 99 codes.
        /// </summary>
        public static void AddPartColumns(DevComponents.AdvTree.Node node)
        {
            ColumnHeader itemLaboratoryColumn = new ColumnHeader(Traduction.TradWord("Laboratoire"));
            ColumnHeader itemNLaboratoryColumn = new ColumnHeader(Traduction.TradWord("N°Laboratoire"));
            ColumnHeader itemComponentLookTowardColumn = new ColumnHeader(Traduction.TradWord("Sens de Coupe"));
            ColumnHeader itemCustomerColumn = new ColumnHeader(Traduction.TradWord("Client"));

            ColumnHeader itemLabelColumn = new ColumnHeader(Traduction.TradWord("Référence"));
            ColumnHeader itemIsAssembledColumn = new ColumnHeader(Traduction.TradWord("Emboutie"));
            ColumnHeader itemIsPeintColumn = new ColumnHeader(Traduction.TradWord("Peint"));
            ColumnHeader itemNeedColumn = new ColumnHeader(Traduction.TradWord("Stock de pilotage"));
            ColumnHeader itemIndChangeColumn = new ColumnHeader(Traduction.TradWord("Ind."));
            ColumnHeader itemShotPeenIdColumn = new ColumnHeader(Traduction.TradWord("Temp."));
            ColumnHeader itemPlannedColumn = new ColumnHeader(Traduction.TradWord("Planif"));

            // These four take indexes 0 to 3 regardless of bPhase.
            node.NodesColumns.Add(itemLaboratoryColumn);
            node.NodesColumns.Add(itemNLaboratoryColumn);
            node.NodesColumns.Add(itemComponentLookTowardColumn);
            node.NodesColumns.Add(itemCustomerColumn);

            // This pair takes indexes 4 and 5 at width 100, narrower than the 150 of the matching
            // pair in AddItemColumns, and shifts Référence through Planif from 4–10 to 6–12.
            if (ValvoNia.Base.Param.bPhase)
            {
                ColumnHeader itemObsoleteLabelColumn = new ColumnHeader(Traduction.TradWord("Notre num."));
                ColumnHeader itemObsoleteColumn = new ColumnHeader(Traduction.TradWord("Redessin prévu"));

                itemObsoleteLabelColumn.Width.Absolute = 100; itemObsoleteLabelColumn.SortingEnabled = false;
                node.NodesColumns.Add(itemObsoleteLabelColumn);
                itemObsoleteColumn.Width.Absolute = 100; itemObsoleteColumn.SortingEnabled = false;
                node.NodesColumns.Add(itemObsoleteColumn);
            }

            node.NodesColumns.Add(itemLabelColumn);
            node.NodesColumns.Add(itemIsAssembledColumn);
            node.NodesColumns.Add(itemIsPeintColumn);
            node.NodesColumns.Add(itemNeedColumn);
            node.NodesColumns.Add(itemIndChangeColumn);
            node.NodesColumns.Add(itemShotPeenIdColumn);
            node.NodesColumns.Add(itemPlannedColumn);

            // Each of the eleven unconditional columns gets a width and has sorting turned off
            // here, so no column added by this method is sortable.
            itemLabelColumn.Width.Absolute = 150; itemLabelColumn.SortingEnabled = false;
            itemIndChangeColumn.Width.Absolute = 80; itemIndChangeColumn.SortingEnabled = false;
            itemShotPeenIdColumn.Width.Absolute = 80; itemShotPeenIdColumn.SortingEnabled = false;
            itemIsAssembledColumn.Width.Absolute = 100; itemIsAssembledColumn.SortingEnabled = false;
            itemIsPeintColumn.Width.Absolute = 100; itemIsPeintColumn.SortingEnabled = false;
            itemPlannedColumn.Width.Absolute = 80; itemPlannedColumn.SortingEnabled = false;
            itemNeedColumn.Width.Absolute = 100; itemNeedColumn.SortingEnabled = false;

            // The four leading columns share width 100, which gives a total width of 1,090 without
            // bPhase and 1,290 with it.
            itemLaboratoryColumn.Width.Absolute = 100; itemLaboratoryColumn.SortingEnabled = false;
            itemNLaboratoryColumn.Width.Absolute = 100; itemNLaboratoryColumn.SortingEnabled = false;
            itemComponentLookTowardColumn.Width.Absolute = 100; itemComponentLookTowardColumn.SortingEnabled = false;
            itemCustomerColumn.Width.Absolute = 100; itemCustomerColumn.SortingEnabled = false;
        }
    }
}
