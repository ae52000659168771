/*
 * Copies the nesting data of the current part row into the Cam3D project structure of its first
 * part: contract, project, drawing, assembly, the link from part to assembly, and the article and
 * stock items with their GUIDs. MapToCam3D reads the Nestbar context rows whose PCE_ID matches
 * PartBaseRow. When a NestDorrevik table is present, it then reads the detail rows for each pair
 * of drawing and assembly. Drawings and assemblies are looked up by name before being created,
 * while every row appends a fresh AssemblyDrawing. Article and stock items are grouped by changes
 * of TYP_NO and NBB_NUM between consecutive detail rows, so the order of those rows decides how
 * many items come out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

using ccf = ValvoNia.Base.Tools.CompareFunctions;
using kf = ValvoNia.Cad.Geometry.Array.Matrix;
using cvf = ValvoNia.Base.Tools.ConversionFunctions;

namespace NormeLin.Plm.Cam3D
{
    using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
    using Drawing = ValvoNia.Cad.Cam3D.ProjectStructure.Drawing;
    public sealed partial class Cam3DPartRowManager : Cam3DRowManager
    {
        /// <summary>
        /// Each guard returns without writing anything, so an incomplete context or part row leaves
        /// cam3D.ProjectStructure as it was; every write lands in that structure or in its first
        /// Part.
        /// </summary>
        private void MapToCam3D()
        {
            if (cam3D == null)
            {
                return;
            }

            if (PartBaseRow == null)
            {
                return;
            }

            // création d'un contrat si nécessaire
            if (cam3D.ProjectStructure.Parts == null || cam3D.ProjectStructure.Parts.Count <= 0)
            {
                return;
            }

            // Only the first part is filled; any further parts in the collection are not touched
            // here.
            ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cam3D.ProjectStructure.Parts.GetFirst();

            //no Nestbar
            if (ccf.NullOrDbNull(this.PartBaseRow.PCE_ID))
            {
                return;
            }

            // A PCE_ID of -1 or below means no nestbar. ToInt32 is given 0 as its fallback for
            // this check.
            if (this.PartBaseRow.PCE_ID.ToInt32(0)<=-1)
            {
                return;
            }

            // mise à jour des items si il y a un contexte
            if (!Context.ContainTable(Cam3DUpdateContextSource.Nestbar))
            {
                return;
            }

            DataRow[] itemrows;
            { 
                DataTable table = Context.GetTable(Cam3DUpdateContextSource.Nestbar);
                int nestbarId = this.PartBaseRow.PCE_ID.ToInt32(0);
                // Builds a DataTable.Select expression from the PCE_ID column name in STR and the
                // converted id, for example PCE_ID=42 when the column name is PCE_ID.
                itemrows = table.Select(STR.PCE_ID + "=" + nestbarId.ToString());
            }

            if (itemrows.Length <= 0)
            {
                return;
            }

            // Both variables live outside the loop. The project is built from the first row only
            // and shared by every later drawing, while contract is replaced on each row when
            // contracts are enabled.
            Contract contract = null;
            Project project = null;

            DataRow itemrow = null;

            //parcours les items
            foreach (DataRow row in itemrows)
            {
                itemrow = row;
                // doAddPart becomes true only when this row creates the part's link to its
                // assembly. Stock items and their GUIDs below are produced only then, so a row
                // whose assembly is already linked to the part adds no stock.
                bool doAddPart = false;

                if (Param.Contract && itemrow.Table.Columns.Contains(STR.JFO_NAM))
                { 
                    //contrat
                    contract = new Contract();
                    contract.Name = itemrow[STR.JFO_NAM].ToString().Trim();
                    // A new Contract is built on each row and added only when FindItem finds no
                    // match, but the variable keeps the new instance either way.
                    if (cam3D.ProjectStructure.Contracts.FindItem(contract) == null)
                    {
                        cam3D.ProjectStructure.Contracts.Add(contract);
                    }
                }

                if (project == null)
                {
                    //affaire
                    project = new Project();

                    // PRJ_NAM and PRJ_UPD are read without a column check, unlike the optional
                    // description, comment and manager columns, so indexing them fails if the
                    // Nestbar table lacks them.
                    project.Name = itemrow[STR.PRJ_NAM].ToString().Trim();
                    if (itemrow.Table.Columns[STR.PRJ_DES] != null)
                        project.Description = itemrow[STR.PRJ_DES].ToString().Trim();                    
                    if (itemrow.Table.Columns[STR.PRJ_COM1] != null)
                        project.Comment1 = itemrow[STR.PRJ_COM1].ToString().Trim();
                    if (itemrow.Table.Columns[STR.PRJ_COM2] != null)
                        project.Comment2 = itemrow[STR.PRJ_COM2].ToString().Trim();
                    if (itemrow.Table.Columns[STR.PRJ_COM3] != null)
                        project.Comment3 = itemrow[STR.PRJ_COM3].ToString().Trim();
                    if (itemrow.Table.Columns[STR.PRJ_MAN] != null)
                        project.Manager = itemrow[STR.PRJ_MAN].ToString().Trim();

                    project.LastUpdate = itemrow[STR.PRJ_UPD].ToDateTime(true);

                    // ContractId comes from the first row's contract, because the project is never
                    // rebuilt on later rows.
                    if (contract != null)
                        project.ContractId = contract.Id;

                    if (cam3D.ProjectStructure.Projects.FindItem(project) == null)
                    {
                        cam3D.ProjectStructure.Projects.Add(project);
                    }
                }

                // Without an NES_NAM column the row contributes only its contract and project; no
                // drawing, assembly, link or items are made.
                if (Context.GetTable(Cam3DUpdateContextSource.Nestbar).Columns.Contains(STR.NES_NAM))
                {
                    //plan : pldrw
                    Drawing drawing = cam3D.ProjectStructure.Drawings.FindByName(itemrow[STR.NES_NAM].ToString().Trim());
                    // Drawings are shared by name, so all rows with the same NES_NAM attach to one
                    // drawing and only the first row's descriptive values are kept.
                    if (drawing == null)
                    {
                        drawing = new Drawing();
                        drawing.Name = itemrow[STR.NES_NAM].ToString().Trim();
                        if (itemrow.Table.Columns[STR.NES_DESCR] != null)
                            drawing.Description = itemrow[STR.NES_DESCR].ToString().Trim();
                        if (itemrow.Table.Columns[STR.NES_COM1] != null)
                            drawing.Comment1 = itemrow[STR.NES_COM1].ToString().Trim();
                        if (itemrow.Table.Columns[STR.NES_COM2] != null)
                            drawing.Comment2 = itemrow[STR.NES_COM2].ToString().Trim();
                        if (itemrow.Table.Columns[STR.NES_COM3] != null)
                            drawing.Comment3 = itemrow[STR.NES_COM3].ToString().Trim();
                        if (itemrow.Table.Columns[STR.NES_QTY] != null)
                            drawing.Quantity = itemrow[STR.NES_QTY].ToInt32(0);
                        if (itemrow.Table.Columns[STR.ING_NAM] != null)
                            drawing.Designer = itemrow[STR.ING_NAM].ToString().Trim();
                        if (itemrow.Table.Columns[STR.NES_DELIDAT] != null)
                            drawing.DeliveryDate = itemrow[STR.NES_DELIDAT].ToDateTime(true);

                        // Ties every drawing created here to the first row's project.
                        drawing.ProjectId = project.Id;
                        cam3D.ProjectStructure.Drawings.Add(drawing);
                    }

                    //ensemble
                    Assembly assembly = cam3D.ProjectStructure.Assemblies.FindByName(itemrow[STR.ARA_NAM].ToString().Trim());
                    // Assemblies are also shared by name. ARA_NAM and ARA_QTY have no column
                    // check, so they must exist whenever NES_NAM does.
                    AssemblyDrawing assemblyDrawing = null;
                    if (assembly == null)
                    {
                        assembly = new Assembly();
                        assembly.Name = itemrow[STR.ARA_NAM].ToString().Trim();
                        if (itemrow.Table.Columns[STR.ARA_NEW] != null)
                            assembly.Description = itemrow[STR.ARA_NEW].ToString().Trim();
                        if (itemrow.Table.Columns[STR.ARA_COM1] != null)
                            assembly.Comment1 = itemrow[STR.ARA_COM1].ToString().Trim();
                        if (itemrow.Table.Columns[STR.ARA_COM2] != null)
                            assembly.Comment2 = itemrow[STR.ARA_COM2].ToString().Trim();
                        if (itemrow.Table.Columns[STR.ARA_COM3] != null)
                            assembly.Comment3 = itemrow[STR.ARA_COM3].ToString().Trim();
                        if (itemrow.Table.Columns[STR.ARA_LNG] != null)
                            assembly.Length = itemrow[STR.ARA_LNG].ToDouble(0);
                        if (itemrow.Table.Columns[STR.ARA_WDH] != null)
                            assembly.Width = itemrow[STR.ARA_WDH].ToDouble(0);
                        if (itemrow.Table.Columns[STR.ARA_DIA] != null)
                            assembly.Depth = itemrow[STR.ARA_DIA].ToDouble(0);
                        if (itemrow.Table.Columns[STR.ARA_DELIDAT] != null)
                            assembly.DeliveryDate = itemrow[STR.ARA_DELIDAT].ToDateTime(true);

                        // Both branches append a new AssemblyDrawing carrying ARA_QTY, so an
                        // assembly met on several rows gets one drawing link per row, even when
                        // the drawing repeats.
                        assemblyDrawing = new AssemblyDrawing();
                        assemblyDrawing.Quantity = itemrow[STR.ARA_QTY].ToInt32(0);
                        assemblyDrawing.DrawingId = drawing.Id;

                        assembly.Drawings.Add(assemblyDrawing);
                        cam3D.ProjectStructure.Assemblies.Add(assembly);
                    }
                    else
                    {
                        assemblyDrawing = new AssemblyDrawing();
                        assemblyDrawing.Quantity = itemrow[STR.ARA_QTY].ToInt32(0);
                        assemblyDrawing.DrawingId = drawing.Id;

                        assembly.Drawings.Add(assemblyDrawing);
                    }

                    //nested part : pldrwpce
                    PartAssembly pa = part.Assemblies.FindAssembly(assembly.Id, null);
                    // Looks up by assembly Id so the part gets one link per assembly. The quantity
                    // comes from ARA_DORREVIK of the first row only.
                    if (pa == null)
                    {
                        doAddPart = true;
                        pa = new PartAssembly();
                        pa.Quantity = itemrow[STR.ARA_DORREVIK].ToInt32(0);
                        pa.AssemblyId = assembly.Id;
                        part.Assemblies.Add(pa);
                    }

                    // The detail pass runs once per Nestbar row. Without a NestDorrevik table the
                    // part gets its assembly link but no articles and no stock.
                    if (Context.ContainTable(Cam3DUpdateContextSource.NestDorrevik))
                    {
                        DataTable tableld = Context.GetTable(Cam3DUpdateContextSource.NestDorrevik);

                        // ARA_NAM and NES_NAM go into the filter through ToInt32 with a 0
                        // fallback, so the match works on numeric names. For example, nestbar 42,
                        // assembly 7 and drawing 3 select rows where PCE_ID=42 and ARA_NAM=7 and
                        // NES_NAM=3, using the column names held in STR.
                        DataRow[] itemrowsld = tableld.Select(STR.PCE_ID + "=" + this.PartBaseRow.PCE_ID.ToInt32(0).ToString() + " and " + STR.ARA_NAM + "=" + itemrow[STR.ARA_NAM].ToInt32(0).ToString() + " and " + STR.NES_NAM + "=" + itemrow[STR.NES_NAM].ToInt32(0).ToString());

                        //article name -> dictionary
                        int oldOrder = -1;
                        // oldOrder and oldBarOrder start at -1 and are pre-incremented, so article
                        // and stock Order values run 0, 1, 2 within one detail pass. newBarOrder
                        // remembers the first TYP_NO seen. articleType and stockType track the
                        // current TYP_NO and NBB_NUM, with -1 meaning none yet.
                        int oldBarOrder = -1;
                        int newBarOrder = -1;
                        int articleType = -1;
                        int stockType = -1;
                        
                        // Maps each TYP_NO to the first AssemblyItem created for it. Stock GUIDs
                        // look up the current article here, so articleType must be a key whenever
                        // a stock GUID is built.
                        Dictionary<int, AssemblyItem> articleItemByName = new Dictionary<int, AssemblyItem>();

                        //share
                        bool doAddNewArticle = true;
                        // doAddNewArticle carries its value from row to row, which matters when a
                        // row returns to a known TYP_NO. doAddNewArticleGuids allows one extra
                        // article GUID on the current stock item after each change of type.
                        bool doAddNewArticleGuids = true;

                        AssemblyItem newArticle = null;
                        PartItem newStock = null;

                        //parcours les items
                        foreach (DataRow itemrowRow in itemrowsld)
                        {
                            //tri articles
                            if (itemrowRow[STR.TYP_NO].ToInt32(0) != articleType)
                            {
                                // Example with rows given as (TYP_NO, NBB_NUM):
                                // (5,1),(5,1),(7,1),(7,2),(5,2). Row 1 creates article 0 for type
                                // 5 and stock 0. Row 2 adds nothing. Row 3 creates article 1 for
                                // type 7, which shares stock 0, and may add a type 7 GUID to that
                                // stock. Row 4 starts stock 1 under type 7. Row 5 returns to the
                                // first type, 5, so no article is made and only a type 5 GUID may
                                // go to stock 1. Every stock step needs doAddPart.
                                doAddNewArticleGuids = true;

                                //new article type
                                if (articleType == -1)
                                {
                                    // The first row's type is always added, because
                                    // doAddNewArticle starts true.
                                    newBarOrder = itemrowRow[STR.TYP_NO].ToInt32(0);
                                }
                                else
                                {
                                    // A return to the first type never creates a second article. A
                                    // type already in the dictionary keeps the previous
                                    // doAddNewArticle, which is false after a run of rows of the
                                    // same type. Only unseen types force a new article.
                                    if (itemrowRow[STR.TYP_NO].ToInt32(0) == newBarOrder)
                                    {
                                        doAddNewArticle = false;
                                    }
                                    else if (!articleItemByName.ContainsKey(itemrowRow[STR.TYP_NO].ToInt32(0)))
                                    {
                                        doAddNewArticle = true;
                                    }
                                }

                                if (doAddNewArticle)
                                {
                                    doAddNewArticleGuids = true;
                                    articleType = itemrowRow[STR.TYP_NO].ToInt32(0);

                                    // When the new article keeps the same NBB_NUM, it shares the
                                    // current stock item. Otherwise stockType is cleared so the
                                    // stock step below can start a new PartItem for this row.
                                    if (itemrowRow[STR.NBB_NUM].ToInt32(0) != stockType)
                                    {
                                        stockType = -1;
                                    }

                                    newArticle = new AssemblyItem();

                                    newArticle.AssemblyDrawingId = assemblyDrawing.Id;
                                    newArticle.Order = ++oldOrder;
                                    if (!ccf.NullOrDbNull(itemrowRow["B01Matrix"]))
                                    {
                                        try
                                        {
                                            // B01Matrix holds a zipped, serialized matrix: the
                                            // bytes are unzipped, turned into a string and
                                            // deserialized. Any failure is swallowed and the
                                            // article keeps no matrix.
                                            kf matrix = kf.Deserialize(cvf.ByteToString(cvf.ByteUnzip((byte[])itemrowRow["B01Matrix"])));
                                            newArticle.Matrix = matrix;
                                        }catch
                                        {
                                        }

                                    }

                                    // Only the first article of a type is registered, so any later
                                    // article of the same type is never the target of stock GUIDs.
                                    if (!articleItemByName.ContainsKey(articleType))
                                    {
                                        articleItemByName.Add(articleType, newArticle);
                                    }
                                
                                
                                    assembly.AssemblyItems.Add(newArticle);

                                    // With GUID handling on, each article gets one AssemblyGuid
                                    // from the row that created it: TARGET_ID becomes the external
                                    // GUID and SOURCE_ID the internal one, and null columns leave
                                    // the field unset.
                                    if (Param.GestionGuid)
                                    {
                                        AssemblyGuid guid = new AssemblyGuid();
                                        if (!ccf.NullOrDbNull(itemrowRow[STR.TARGET_ID]))
                                        {
                                            guid.ExternalGuid = itemrowRow[STR.TARGET_ID].ToString().Trim();
                                        }
                                        if (!ccf.NullOrDbNull(itemrowRow[STR.SOURCE_ID]))
                                        {
                                            guid.InternalGuid = itemrowRow[STR.SOURCE_ID].ToString().Trim();
                                        }
                                        newArticle.Guids.Add(guid);
                                    }
                                }
                                else
                                {
                                    // Moves articleType back to a known type without adding an
                                    // item, so later stock GUIDs link to that type's first
                                    // article.
                                    articleType = itemrowRow[STR.TYP_NO].ToInt32(0);
                                }
                            }
                            else
                            {
                                // Another row of the same type. Clearing the flag here is what
                                // lets a later return to a known type skip creating an article.
                                doAddNewArticle = false;
                            }
                                                        
                            //tri stock
                            if (doAddPart && itemrowRow[STR.NBB_NUM].ToInt32(0) != stockType)
                            {
                                // A change of NBB_NUM starts a new stock item, but only in the
                                // pass of the row that created the link from part to assembly. The
                                // item belongs to the part, is linked through pa.Id and is ordered
                                // by oldBarOrder.
                                stockType = itemrowRow[STR.NBB_NUM].ToInt32(0);

                                //new stock type
                                newStock = new PartItem();
                                newStock.PartAssemblyId = pa.Id;
                                newStock.Order = ++oldBarOrder;
                                if (!ccf.NullOrDbNull(itemrowRow["B02Matrix"]))
                                {
                                    try
                                    {
                                        // Same unzip and deserialize chain as for articles, using
                                        // B02Matrix. A failure leaves the stock item without a
                                        // matrix.
                                        kf matrix = kf.Deserialize(cvf.ByteToString(cvf.ByteUnzip((byte[])itemrowRow["B02Matrix"])));
                                        newStock.Matrix = matrix;
                                    }
                                    catch
                                    {
                                    }
                                }

                                part.PartItems.Add(newStock);

                                if (Param.GestionGuid)
                                {
                                    // The stock's first GUID uses up the allowance for this type
                                    // change, so the else branch adds nothing more until TYP_NO
                                    // changes again.
                                    doAddNewArticleGuids = false;
                                    PartGuid guidStock = new PartGuid();
                                    // Links to the first article of the current type, which is not
                                    // necessarily an article made on this row.
                                    guidStock.AssemblyItemId = articleItemByName[articleType].Id;
                                    if (!ccf.NullOrDbNull(itemrowRow[STR.TARGET_ID]))
                                    {
                                        guidStock.ExternalGuid = itemrowRow[STR.TARGET_ID].ToString().Trim();
                                    }
                                    if (!ccf.NullOrDbNull(itemrowRow[STR.SOURCE_ID]))
                                    {
                                        guidStock.InternalGuid = itemrowRow[STR.SOURCE_ID].ToString().Trim();
                                    }
                                    newStock.Guids.Add(guidStock);
                                }
                            }
                            else if (doAddPart == true && doAddNewArticleGuids == true)
                            {
                                //add narticle guid
                                if (Param.GestionGuid)
                                {
                                    // Extra GUIDs go only to a stock item that already has at
                                    // least one, which holds when GUID handling was on when that
                                    // item was created.
                                    PartGuids guids = newStock.Guids;
                                    if (guids != null && guids.Count > 0)
                                    {
                                        // A GUID is added when the row's TARGET_ID is not yet an
                                        // external GUID on the stock item, or failing that, when
                                        // its SOURCE_ID is not yet an internal one. A row with
                                        // both ids null adds nothing.
                                        bool doAddGuid = false;

                                        //no guids for this article
                                        if (!ccf.NullOrDbNull(itemrowRow[STR.TARGET_ID]) &&
                                            newStock.Guids.Where(i => i.ExternalGuid == itemrowRow[STR.TARGET_ID].ToString().Trim()).ToList().Count() == 0)
                                        {
                                            doAddGuid = true;
                                        }
                                        else if (!ccf.NullOrDbNull(itemrowRow[STR.SOURCE_ID]) &&
                                            newStock.Guids.Where(i => i.InternalGuid == itemrowRow[STR.SOURCE_ID].ToString().Trim()).ToList().Count() == 0)
                                        {
                                            doAddGuid = true;
                                        }

                                        //new guids
                                        if (doAddGuid)
                                        {
                                            //new guids added for others same articles 
                                            doAddNewArticleGuids = false;

                                            // Adds at most one such GUID per type change on the
                                            // current stock item, linked to the current type's
                                            // first article and carrying whichever ids the row
                                            // has.
                                            PartGuid guid = new PartGuid();
                                            guid.AssemblyItemId = articleItemByName[articleType].Id;
                                            if (!ccf.NullOrDbNull(itemrowRow[STR.TARGET_ID]))
                                            {
                                                guid.ExternalGuid = itemrowRow[STR.TARGET_ID].ToString().Trim();
                                            }
                                            if (!ccf.NullOrDbNull(itemrowRow[STR.SOURCE_ID]))
                                            {
                                                guid.InternalGuid = itemrowRow[STR.SOURCE_ID].ToString().Trim();
                                            }
                                            newStock.Guids.Add(guid);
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
