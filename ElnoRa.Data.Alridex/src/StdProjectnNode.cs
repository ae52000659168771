/*
 * Represents one source project as a checkable tree node whose drawings, assemblies, standard
 * parts, packages and shipments can be copied into a target project. Checking the node's first
 * cell fills its children from database readers, and unchecking it clears them; when revision
 * management is on, the revision picker set up by AddRev chooses which revision is loaded and
 * copied. BuildTable walks the checked children in three passes (drawings with their assemblies
 * and parts, then packages, then shipments), adds new rows to the tables it is given and queues
 * follow-up commands on them. Dictionaries built in the drawing pass map source ids to the new
 * rows, so the later passes can point copied detail rows at copied items. TestPackAndShip disables
 * package and shipment nodes whose referenced content is not all checked.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using ZalneBex.Enums;

namespace ElnoRa.Data.Alridex
{
    using MessageBox = ElnoRa.MessageBox;

    internal class StdProjectnNode : Node
    {
        #region Champs privés

        /// <summary>
        /// Kinds returned by TestNodeKind; BuildTable makes one pass over the top-level children
        /// for each kind and skips the other kinds.
        /// </summary>
        private const int NodeKindDrawing = 0;
        private const int NodeKindPackage = 1;
        private const int NodeKindShipment = 2;

        /// <summary>
        /// Trimmed source project name. It is the node text, the prefix added to copied names when
        /// prefixWithProjectName is set, and the COM_SRC value written to copied rows and compared
        /// when an existing drawing with the same name is found.
        /// </summary>
        private string _Name;
        private string _Description;

        /// <summary>
        /// Source project id; it goes into this node's Name and DataKey and into every factory
        /// query that loads source data.
        /// </summary>
        private int _Id = -1;
        /// <summary>
        /// Created by the first AddRev call, and only when Param.GestionRevision is true. Code that
        /// reads _rvPicker.SelectedItem under that flag relies on AddRev having run at least once.
        /// </summary>
        private RevisionPicker _rvPicker;

        /// <summary>
        /// Context menus handed in by the caller: the project menu goes on this node, and
        /// LoadChildNodes puts the others on drawing, assembly, package-folder and shipment-folder
        /// nodes.
        /// </summary>
        private ButtonItem _cmProject;
        private ButtonItem _cmDrawing;
        private ButtonItem _cmAssembly;
        private ButtonItem _cmPkg;
        private ButtonItem _cmShp;

        /// <summary>
        /// Extra cell showing the description next to the node's own text cell.
        /// </summary>
        private Cell _CellFinition;
        #endregion Champs privés


        #region Constructeur
        public StdProjectnNode(int id, string name, string description, ButtonItem cmProject,ButtonItem cmDrawing,
            ButtonItem cmAssembly,ButtonItem cmPkg, ButtonItem cmShp)
        {
            // Names made only of whitespace are rejected as well, because the name is trimmed and
            // then used as node text and as a prefix.
            if (string.IsNullOrEmpty(name) || string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException("name");

            if (cmProject == null)
                throw new ArgumentNullException("cmProject");

            if (cmDrawing == null)
                throw new ArgumentNullException("cmDrawing");

            if (cmAssembly == null)
                throw new ArgumentNullException("cmAssembly");

            if (cmPkg == null)
                throw new ArgumentNullException("cmPkg");

            if(cmShp==null)
                throw new ArgumentNullException("cmShp");

            _Id = id;

            _Name = name.Trim();
            _Description = description.Trim();

            // With id 12 the Name is "node_12"; it never contains ALL_PKG or ALL_SHP, so
            // TestNodeKind would treat this name as a drawing.
            Name = "node_" + _Id.ToString();
            Text = _Name;
            ImageIndex = 0;

            // The node starts with no children; checking this box runs OnBeforeCellCheck, which
            // loads them.
            CheckBoxVisible = true;
            Editable = false;
            // DataKey keeps the raw project id, matching the Name built above.
            DataKey = id;

            _cmProject = cmProject;
            _cmDrawing = cmDrawing;
            _cmAssembly = cmAssembly;
            _cmPkg = cmPkg;
            _cmShp = cmShp;

            // Appended after the node's own cell, so the description shows in the next column.
            _CellFinition = new Cell(_Description);
            _CellFinition.Editable = false;
            Cells.Add(_CellFinition);

            ContextMenu = _cmProject;
        }
        #endregion Constructeur


        #region Méthodes publiques
        /// <summary>
        /// Does nothing unless revision management is on. The first call creates the picker, wires
        /// its selection event, keeps it disabled until the node is checked (OnBeforeCellCheck
        /// enables it) and hosts it in the node. Each call appends one revision and selects the
        /// last one added, so after several calls the most recently added revision is the current
        /// one.
        /// </summary>
        public void AddRev(int rev,string comment)
        {
            if (true == Param.GestionRevision)
            {
                if (null == _rvPicker)
                {
                    // The picker is created once; later calls only add revisions to it.
                    _rvPicker = new RevisionPicker(_Name);
                    // The handler reloads children for a new selection only while the project cell
                    // is checked.
                    _rvPicker.SelectedIndexChanged += this.OnRevisionSelectedIndexChanged;
                    _rvPicker.Enabled = false;
                    this.HostedItem = _rvPicker;
                }

                _rvPicker.AddRev(rev,comment);
                _rvPicker.SelectLast();
            }
        }
        /// <summary>
        /// Copies every checked child into the target tables and returns true on success. It
        /// returns false after showing a message for a name conflict or an over-long name, or
        /// silently when a package or shipment detail refers to a drawing, assembly, package or
        /// standard part that was not copied in this call. Rows and commands added before the
        /// failure stay in the tables; the caller decides what to do with them when false comes
        /// back.
        /// </summary>
        public bool BuildTable(Project_Row projectRow, Drawing_Table drawingTable, Assembly_Table assemblyTable
            ,KeyDwg_Table keyDwgTable, KeyDwg_Item_Table keyDwgItemTable
            ,Package_Table packageTable
            , NormeLin.Plm.Ship.PackageDet.PackageDet_Table packageDetTable
            , Shipment_Table shipTable, ShipmentDet_Table shipDetTable, bool prefixWithProjectName)
        {
            // Each loop tests resOk at its start, so one failure stops the current pass and every
            // later pass.
            var resOk = true;

            // Indexes into node.Cells as laid out by CreateNewStdNode and LoadChildNodes: cell 2
            // holds the name and cell 3 the quantity.
            var columnName = 2;
            var columnQty = 3;
            // Reset for each checked assembly to whether 3D assembly management is on and a
            // database exists. Any unchecked part, or any part whose quantity differs from its
            // loaded value, clears it; KeyAss_Item insert commands for that assembly are sent only
            // if it is still true after all its parts.
            var isSameDrawingQtyForAllAssembly = true;
            // Set once any package or shipment child is checked; together with success it marks
            // the copied drawings as finished at the end.
            var detected = false;

            // SQL text built for a package or shipment detail that carries a standard part; it is
            // reset to null for a detail with no part.
            string pr = null;

            // Collects one assembly's KeyAss_Item commands; it is cleared for each checked
            // assembly.
            var cmds = new List<DbCommand>();

            // These dictionaries map a source id to its target row (source drawing id to copied or
            // reused drawing, source assembly id to cloned assembly, source package id to new
            // package). Package and shipment details are re-pointed through them, and a missing id
            // fails the copy.
            var dicDrdFromDwgId = new Dictionary<int, Drawing_Row>();
            var dicAssFromAssId = new Dictionary<int, Assembly_Row>();
            var dicPckFromPkgId = new Dictionary<int, Package_Row>();

            // Database of the target drawing table; KeyAss_Item commands are queued on its
            // dbcExecAfterLastTable list.
            var database = drawingTable.Database;

            if (null != drawingTable)
            {
                // Part names that already got a Contract_Factory copy command during this call; a
                // repeated name gets a KeyAss_Factory command instead.
                var dicJustDrawingName = new Dictionary<string, int>();

                Drawing_Table dwgTable = null;
                Assembly_Table assTable = null;
                // The source drawings and assemblies are read for the picker's selected revision
                // when revisions are managed, otherwise without a revision.
                if (true == Param.GestionRevision)
                {
                    dwgTable = Drawing_Factory.GetByProjectId(_Id, _rvPicker.SelectedItem.RevNum);
                    assTable = Assembly_Factory.GetByProjectId(_Id, _rvPicker.SelectedItem.RevNum);
                }
                else
                {
                    dwgTable = Drawing_Factory.GetByProjectId(_Id);
                    assTable = Assembly_Factory.GetByProjectId(_Id);
                }

                // Drawing pass. The package and shipment folders are skipped by kind, and an
                // unchecked drawing is skipped together with all its assemblies and parts.
                foreach (Node drawingNode in Nodes)
                {
                    if (false == resOk)
                        break;

                    if (this.TestNodeKind(drawingNode) != NodeKindDrawing)
                        continue;

                    if (false == drawingNode.Checked)
                        continue;

                    // Written into DWG_DEM of a new drawing; it takes the project COM_NAM only
                    // when the drawing's own name is empty, and is passed on to assemblies with
                    // empty names.
                    var dtkey = string.Empty;

                    // DataKey of a drawing node is its source drawing id, set by LoadChildNodes.
                    var dwgRow = dwgTable.FindPrimaryKey(drawingNode.DataKey);
                    // Target name from the name cell, trimmed and upper-cased; with prefixing,
                    // project "P1" and cell text "ab" give "P1 AB".
                    var dwgName = drawingNode.Cells[columnName].Text.ToString().Trim().ToUpper();

                    if (true == prefixWithProjectName)
                    {
                        dwgName = string.Format("{0} {1}", _Name, dwgName);
                    }

                    // A target drawing with that name is looked up through a LIKE filter with
                    // quotes doubled. A match is reused only if its COM_SRC and DWG_SRC show it
                    // came from this source project and drawing; any other match is a name
                    // conflict that stops the copy. A reused drawing gets no new row.
                    var row = drawingTable.SelectFirst(Drawing_Factory.DWG_NAM + GlobalResource.Like_Operator + EscapeQuotes(dwgName) + GlobalResource.QuoteFinalSql);
                    if (null != row)
                    {
                        if (row.COM_SRC.ToString().Trim() != this._Name || row.DWG_SRC.ToString().Trim() != ((Drawing_Base_Row)dwgRow).DWG_NAM.ToString().Trim())
                        {
                            MessageBox.Show(Traduction.TradWord("ce code existe déjà"), Traduction.TradWord("Données de détail"), SP_Message_Image.Exclamation);

                            resOk = false;
                            break;
                        }
                    }
                    else
                    {
                        // New drawing row. Its name is set from the cell before prefixing, so the
                        // emptiness test sees the unprefixed text.
                        row = new Drawing_Row(drawingTable.GetTable());
                        ((Drawing_Row)row).DWG_NAM = drawingNode.Cells[columnName].Text.ToString().Trim().ToUpper();

                        // An empty name with prefixing ends up as "P1 " (project name plus a
                        // space), and dtkey becomes the project COM_NAM.
                        if (((Drawing_Row)row).DWG_NAM.ToString().Trim() == string.Empty)
                        {
                            dtkey = ((Project_Base_Row)projectRow).COM_NAM.ToString();
                        }

                        if (true == prefixWithProjectName)
                        {
                            ((Drawing_Base_Row)row).DWG_NAM = string.Format("{0} {1}", _Name, ((Drawing_Base_Row)row).DWG_NAM);
                        }

                        // Names over 31 characters stop the copy before NewRow, so the rejected
                        // row is never added.
                        if (((Drawing_Base_Row)row).DWG_NAM.ToString().Length > 31)
                        {
                            MessageBox.Show(
                                Traduction.TradWord("Le code du dessin est trop long, il faut au maximum 32 caractères.") +
                                GlobalResource.C_RC + ((Drawing_Base_Row)row).DWG_NAM.ToString().Trim(),
                                Traduction.TradWord("Agilaé"), SP_Message_Image.Exclamation);

                            resOk = false;
                            break;
                        }

                        // The quantity cell is copied only when drawing quantities are used;
                        // otherwise DWG_QTY keeps whatever the new row holds.
                        if (Param.bQuantitePlan)
                        {
                            ((Drawing_Base_Row)row).DWG_QTY = drawingNode.Cells[columnQty].Text.ToInt32(0);
                        }
                        ((Drawing_Base_Row)row).DWG_DES = ((Drawing_Base_Row)dwgRow).DWG_DES;
                        ((Drawing_Base_Row)row).DWG_CON = ((Drawing_Base_Row)dwgRow).DWG_CON;
                        ((Drawing_Base_Row)row).DWG_CRE = ((Drawing_Base_Row)dwgRow).DWG_CRE;
                        row[GlobalResource.DWG_DEM] = dtkey;
                        ((Drawing_Base_Row)row).COM_ID = projectRow.COM_ID;
                        ((Drawing_Base_Row)row).MAT_ID = ((Drawing_Base_Row)dwgRow).MAT_ID;
                        // COM_SRC and DWG_SRC record the origin. The name-conflict check above
                        // compares them, so copying the same source drawing again reuses this row
                        // instead of failing.
                        row.COM_SRC = this._Name;
                        row.DWG_SRC = ((Drawing_Base_Row)dwgRow).DWG_NAM;
                        // REV_SRC is the picker's revision when revisions are managed, otherwise
                        // 0.
                        if (true == Param.GestionRevision)
                        {
                            row.REV_SRC = this._rvPicker.SelectedItem.RevNum;
                        }
                        else
                        {
                            row.REV_SRC = 0;
                        }
                        ((Drawing_Base_Row)row).PNT_ID = ((Drawing_Base_Row)dwgRow).PNT_ID;
                        ((Drawing_Base_Row)row).TRT_ID = ((Drawing_Base_Row)dwgRow).TRT_ID;
                        
                        // The new drawing takes the target project's revision count, both as
                        // DWG_REV and as an integer in ComNbRev.
                        row.DWG_REV = projectRow.COM_NB_REV;
                        row.ComNbRev = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(projectRow.COM_NB_REV);

                        drawingTable.NewRow(row);
                    }

                    //Nouvelle gestion des index double 
                    if (false == dicDrdFromDwgId.ContainsKey(dwgRow.DWG_ID.ToInt32()))
                    {
                        // Only the first row seen per source drawing id is kept; it may be a
                        // reused match or a new row.
                        dicDrdFromDwgId.Add(dwgRow.DWG_ID.ToInt32(), row as Drawing_Row);
                    }

                    // Assemblies under this drawing. Unchecked ones are skipped, and each checked
                    // one gets a KeyDwg link even when its cloned row already exists.
                    foreach (Node assemblyNode in drawingNode.Nodes)
                    {
                        if (false == resOk)
                            break;

                        if (false == assemblyNode.Checked)
                            continue;

                        // Recomputed for every checked assembly, so one assembly's parts never
                        // affect another's KeyAss_Item commands.
                        isSameDrawingQtyForAllAssembly = Param.GestionAssemblage3D && database != null;

                        // Drops commands left from the previous assembly, whether they were queued
                        // or not.
                        cmds.Clear();

                        // When the assembly name is empty, assDtKey takes the drawing's dtkey if
                        // set, else the drawing's DWG_NAM; under drawing "P1 AB" an empty assembly
                        // name gives assDtKey "P1 AB".
                        var assName = assemblyNode.Cells[columnName].Text.ToString().Trim().ToUpper();
                        var assDtKey = string.Empty;
                        if (assName == string.Empty)
                        {
                            if (dtkey == string.Empty)
                            {
                                assDtKey = ((Drawing_Base_Row)row).DWG_NAM.ToString();
                            }
                            else
                            {
                                assDtKey = dtkey;
                            }
                        }

                        // Prefixing happens after the emptiness test, so an empty name becomes "P1
                        // " while assDtKey keeps the value chosen above.
                        if (true == prefixWithProjectName)
                        {
                            assName = string.Format("{0} {1}", _Name, assName);
                        }

                        // Quantity of this assembly on this drawing; it sets KEYD_QTY and the
                        // number of KeyDwg_Item rows below.
                        var assQty = assemblyNode.Cells[columnQty].Text.ToInt32(0);

                        // DataKey of an assembly node is its source assembly id.
                        var assRow = assTable.FindPrimaryKey(assemblyNode.DataKey);

                        // A target assembly with the same project, name and DWG_DEM key is reused
                        // as it is: no new row, no part or copy commands. An assembly under two
                        // checked drawings is therefore cloned once and linked twice.
                        var clonedAssRow = assemblyTable.FindPrimaryKey(projectRow.COM_ID, assName, assDtKey);
                        if (null == clonedAssRow)
                        {
                            // The length limit is checked only for assemblies that are about to be
                            // created.
                            if (assName.Length > 31)
                            {
                                MessageBox.Show(
                                    Traduction.TradWord("Le code de l'assemblage est trop long, il faut au maximum 32 caractères.") +
                                    GlobalResource.C_RC + assName.Trim(),
                                    Traduction.TradWord("Agilaé"), SP_Message_Image.Exclamation);

                                resOk = false;
                                break;
                            }

                            // Clone of the source assembly; descriptive, type and catalogue fields
                            // come from the source row, name and key from above, and COM_ID from
                            // the target project.
                            clonedAssRow = new Assembly_Row(assemblyTable.GetTable());

                            ((Assembly_Base_Row)clonedAssRow).ASS_DES = ((Assembly_Base_Row)assRow).ASS_DES;
                            ((Assembly_Base_Row)clonedAssRow).ASS_ENC = ((Assembly_Base_Row)assRow).ASS_ENC;
                            ((Assembly_Base_Row)clonedAssRow).ASS_MAN = ((Assembly_Base_Row)assRow).ASS_MAN;

                            ((Assembly_Base_Row)clonedAssRow).ASS_NAM = assName;
                            clonedAssRow[GlobalResource.DWG_DEM] = assDtKey;

                            // Origin fields, filled the same way as for drawings; REV_SRC is 0
                            // without revision management.
                            clonedAssRow.COM_SRC = _Name;
                            clonedAssRow.ASS_SRC = ((Assembly_Base_Row)assRow).ASS_NAM;
                            if (true == Param.GestionRevision)
                            {
                                clonedAssRow.REV_SRC = this._rvPicker.SelectedItem.RevNum;
                            }
                            else
                            {
                                clonedAssRow.REV_SRC = 0;
                            }
                            clonedAssRow.ASS_REV = projectRow.COM_NB_REV;
                            clonedAssRow.ComNbRev = projectRow.COM_NB_REV.ToInt32(0);

                            ((Assembly_Base_Row)clonedAssRow).ASS_TYP = ((Assembly_Base_Row)assRow).ASS_TYP;
                            ((Assembly_Base_Row)clonedAssRow).COM_ID = projectRow.COM_ID;
                            ((Assembly_Base_Row)clonedAssRow).MAT_ID = ((Assembly_Base_Row)assRow).MAT_ID;
                            ((Assembly_Base_Row)clonedAssRow).PNT_ID = ((Assembly_Base_Row)assRow).PNT_ID;
                            ((Assembly_Base_Row)clonedAssRow).TRT_ID = ((Assembly_Base_Row)assRow).TRT_ID;

                            ((Assembly_Base_Row)clonedAssRow).ASS_FIN = ((Assembly_Base_Row)assRow).ASS_FIN;
                            ((Assembly_Base_Row)clonedAssRow).ASS_CAT_ID = ((Assembly_Base_Row)assRow).ASS_CAT_ID;

                            // The first clone per source assembly id is recorded for the package
                            // and shipment passes.
                            if (false == dicAssFromAssId.ContainsKey(((Assembly_Base_Row)assRow).ASS_ID.ToInt32(0)))
                            {
                                dicAssFromAssId.Add(((Assembly_Base_Row)assRow).ASS_ID.ToInt32(0), clonedAssRow);
                            }

                            // The clone is added before the part commands that refer to it are
                            // queued.
                            assemblyTable.NewRow(clonedAssRow);

                            // DataKey of a part node is the PartStandardForNode built by
                            // LoadChildNodes. An unchecked part is skipped and rules out
                            // KeyAss_Item commands for this assembly.
                            foreach (Node partNode in assemblyNode.Nodes)
                            {
                                var pcstd = partNode.DataKey as PartStandardForNode;

                                if (false == partNode.Checked)
                                {
                                    isSameDrawingQtyForAllAssembly = false;
                                    continue;
                                }

                                // Part names get the same upper-casing and prefixing as drawings
                                // and assemblies.
                                var pName = partNode.Cells[columnName].Text.ToString().Trim().ToUpper();
                                if (true == prefixWithProjectName)
                                {
                                    pName = string.Format("{0} {1}", _Name, pName);
                                }

                                // A failure here ends only the part loop; this assembly's queued
                                // commands, copy command and KeyDwg rows are still added before
                                // the outer loops stop on resOk.
                                if (pName.Length > 31)
                                {
                                    MessageBox.Show(
                                        Traduction.TradWord("Le code de la pièce standard est trop long, il faut au maximum 32 caractères.") +
                                        GlobalResource.C_RC + pName.Trim(),
                                        Traduction.TradWord("Agilaé"), SP_Message_Image.Exclamation);

                                    resOk = false;
                                    break;
                                }

                                // Quantity typed in the part's quantity cell.
                                var pQty = partNode.Cells[columnQty].Text.ToInt32(0);

                                // Once false it stays false for this assembly; it stays true only
                                // while every checked part keeps the quantity it was loaded with.
                                if (isSameDrawingQtyForAllAssembly)
                                    isSameDrawingQtyForAllAssembly = pcstd.Qty == pQty;

                                var ttp = false;

                                // Image 4 marks a tube part (set from PCE_TUB_PRT when loading);
                                // it is passed as the ttp flag of the copy command.
                                if (partNode.ImageIndex == 4)
                                    ttp = true;

                                DbRowCommand cmdKax = null;
                                // The first time a part name occurs in this call, a
                                // Contract_Factory command copies it from its source id (with the
                                // selected revision, or -1). Later occurrences of the same name,
                                // for example the same part in a second assembly, get a
                                // KeyAss_Factory command with only the name.
                                if (false == dicJustDrawingName.ContainsKey(pName))
                                {
                                    if (Param.GestionRevision)
                                    {
                                        cmdKax = Contract_Factory.PartCopyCommandRow(pcstd.ID, clonedAssRow, pName, pQty, ttp,
                                            this._rvPicker.SelectedItem.RevNum);
                                    }
                                    else
                                    {
                                        cmdKax = Contract_Factory.PartCopyCommandRow(pcstd.ID, clonedAssRow, pName, pQty, ttp, -1);
                                    }
                                    dicJustDrawingName.Add(pName, partNode.DataKey.ToInt32(0));
                                }
                                else
                                {
                                    cmdKax = KeyAss_Factory.PartCopyCommandRow(clonedAssRow, pName, pQty, ttp);
                                }

                                // Part commands go on the assembly table's list of commands run
                                // after its rows.
                                assemblyTable.DbRowCommandExecAfterCollection.Add(cmdKax);

                                // Queued per part while the flag holds; if a later part clears it,
                                // the check below drops the whole list.
                                if (isSameDrawingQtyForAllAssembly)
                                {
                                    cmds.Add(KeyAss_Item_Factory.GetInsertKeyAssItem(
                                        ((Assembly_Base_Row)assRow).ASS_ID.ToInt32(0),
                                        pcstd.ID,
                                        ((Project_Base_Row)projectRow).COM_NAM.ToString(),
                                        assName,
                                        pName));
                                }
                            }

                            // KeyAss_Item commands move to the database-wide list, executed after
                            // the last table.
                            if (isSameDrawingQtyForAllAssembly)
                            {
                                foreach (var item in cmds)
                                {
                                    database.dbcExecAfterLastTable.Add(item);
                                }
                            }

                            // The assembly copy command is queued after all of its part commands
                            // in the same collection.
                            var cmd = Assembly_Factory.AssemblyCopyCommandRow(((Assembly_Base_Row)assRow).ASS_ID.ToInt32(0),
                                clonedAssRow);
                            assemblyTable.DbRowCommandExecAfterCollection.Add(cmd);
                        }

                        // Link between the drawing and the assembly carrying the assembly
                        // quantity, added for new and reused assemblies alike.
                        var keydwgRow = new KeyDwg_Row(keyDwgTable.GetTable());
                        ((KeyDwg_Base_Row)keydwgRow).DWG_ID = row.DWG_ID;
                        ((KeyDwg_Base_Row)keydwgRow).ASS_ID = ((Assembly_Base_Row)clonedAssRow).ASS_ID;
                        ((KeyDwg_Base_Row)keydwgRow).KEYD_QTY = assQty;
                        // Revision fields take the target project's revision count, as on the
                        // copied drawing.
                        keydwgRow.KEYD_REV = projectRow.COM_NB_REV;
                        keydwgRow.ComNbRev = projectRow.COM_NB_REV.ToInt32(0);
                        keyDwgTable.NewRow(keydwgRow);

                        //Générer autant de fois l'élément de KeyDwgItem que la quantité de KeyDwg
                        for (var i = 0; i < assQty; i++)
                        {
                            // One KeyDwg_Item row per unit of assQty: a quantity of 3 gives three
                            // rows, 0 or less gives none.
                            var keydwgItemRow = new KeyDwg_Item_Row(keyDwgItemTable.GetTable());
                            ((KeyDwg_Item_Base_Row)keydwgItemRow).DWG_ID = row.DWG_ID;
                            ((KeyDwg_Item_Base_Row)keydwgItemRow).ASS_ID = ((Assembly_Base_Row)clonedAssRow).ASS_ID;

                            keydwgItemRow.KEYDI_REV = projectRow.COM_NB_REV;
                            keydwgItemRow.ComNbRev = projectRow.COM_NB_REV.ToInt32(0);
                            keyDwgItemTable.NewRow(keydwgItemRow);
                        }
                    }
                }
            }

            // Package pass; only a top-level node whose name contains ALL_PKG, the folder built by
            // LoadChildNodes, is processed.
            foreach (Node node in Nodes)
            {
                if (false == resOk)
                    break;

                if (this.TestNodeKind(node) != NodeKindPackage)
                    continue;

                // Source packages of the project are loaded once for the folder and looked up per
                // checked child.
                var pt = Package_Factory.GetByComId(_Id, null);

                foreach (Node subNode in node.Nodes)
                {
                    if (false == resOk)
                        break;

                    if (false == subNode.Checked)
                        continue;

                    // At least one package is being copied.
                    detected = true;
                    // The new package copies every source field except COM_ID, which becomes the
                    // target project, and PKG_QTY, which comes from the quantity cell.
                    var quantity = ObjectExtensions.ToInt32(subNode.Cells[columnQty].Text);

                    var pkgRow = pt.FindPrimaryKey(subNode.DataKey);

                    var row = new Package_Row(packageTable.GetTable());

                    row.PKG_TYP_ID = pkgRow.PKG_TYP_ID;
                    row.COM_ID = projectRow.COM_ID;
                    row.COM_NAM = pkgRow.COM_NAM;
                    row.PKG_NUM = pkgRow.PKG_NUM;
                    row.PKG_GRP = pkgRow.PKG_GRP;
                    row.PKG_DES = pkgRow.PKG_DES;
                    row.PKG_STA = pkgRow.PKG_STA;
                    row.PKG_NET_WGT = pkgRow.PKG_NET_WGT;
                    row.PKG_GRS_WGT = pkgRow.PKG_GRS_WGT;
                    row.PKG_NET_LEN = pkgRow.PKG_NET_LEN;
                    row.PKG_GRS_LEN = pkgRow.PKG_GRS_LEN;
                    row.PKG_NET_WDT = pkgRow.PKG_NET_WDT;
                    row.PKG_GRS_WDT = pkgRow.PKG_GRS_WDT;
                    row.PKG_NET_HGT = pkgRow.PKG_NET_HGT;
                    row.PKG_GRS_HGT = pkgRow.PKG_GRS_HGT;
                    row.PKG_CMT1 = pkgRow.PKG_CMT1;
                    row.PKG_CMT2 = pkgRow.PKG_CMT2;
                    row.PKG_CMT3 = pkgRow.PKG_CMT3;
                    row.PKG_CMP = pkgRow.PKG_CMP;
                    row.PKG_CHK = pkgRow.PKG_CHK;
                    row.PKG_TAR_WGT = pkgRow.PKG_TAR_WGT;
                    row.PKG_MAX_WGT = pkgRow.PKG_MAX_WGT;
                    row.USR_IDC = pkgRow.USR_IDC;
                    row.USR_IDM = pkgRow.USR_IDM;
                    row.PKG_DOC_FLG = pkgRow.PKG_DOC_FLG;
                    row.PKG_TYP_WGT = pkgRow.PKG_TYP_WGT;
                    row.PKG_QTY = quantity;

                    // The first package row per source package id is recorded so shipment details
                    // can be re-pointed to it.
                    if (!dicPckFromPkgId.ContainsKey(pkgRow.PKG_ID.ToInt32()))
                    {
                        dicPckFromPkgId.Add(pkgRow.PKG_ID.ToInt32(), row);
                    }

                    packageTable.NewRow(row);

                    // Insertion du package détails 

                    var table = PackageDet_Factory
                        .GetByPkgId(subNode.DataKey.ToInt32(), null);

                    // Every detail row of the source package is copied onto the new package; a
                    // detail whose references cannot be resolved ends this loop without being
                    // added.
                    foreach (var packdetRow in table)
                    {
                        var rowDet = new PackageDet_Row(packageDetTable.GetTable());

                        rowDet.PKG_ID = row.PKG_ID;
                        rowDet.PKG_DET_REV = packdetRow.PKG_DET_REV;
                        rowDet.PKG_DET_QTY = packdetRow.PKG_DET_QTY;
                        rowDet.PKG_DET_CHK = packdetRow.PKG_DET_CHK;
                        rowDet.USR_IDC = packdetRow.USR_IDC;
                        rowDet.USR_IDM = packdetRow.USR_IDM;
                        rowDet.SFP_ID = packdetRow.SFP_ID;

                        #region Drawing Affectation
                        // A drawing reference must point to a drawing copied or reused in this
                        // call; it is rewritten to that row's id and name.
                        if (packdetRow.DWG_ID.ToInt32() > 0)
                        {
                            if (dicDrdFromDwgId.ContainsKey(packdetRow.DWG_ID.ToInt32()))
                            {
                                var drdRow = dicDrdFromDwgId[packdetRow.DWG_ID.ToInt32()];

                                rowDet.DWG_ID = drdRow.DWG_ID;
                                rowDet.DWG_NAM = drdRow.DWG_NAM;
                            }
                            else
                            {
                                resOk = false;
                                break;
                            }
                        }
                        #endregion

                        #region Assemblage Affectation
                        // An assembly reference must point to an assembly cloned in this call; a
                        // reused assembly is not in the dictionary, so a detail naming it fails.
                        if (packdetRow.ASS_ID.ToInt32() > 0)
                        {
                            if (dicAssFromAssId.ContainsKey(packdetRow.ASS_ID.ToInt32()))
                            {
                                var assRow = dicAssFromAssId[packdetRow.ASS_ID.ToInt32()];

                                rowDet.ASS_ID = assRow.ASS_ID;
                                rowDet.ASS_NAM = assRow.ASS_NAM;
                            }
                            else
                            {

                                resOk = false;
                                break;
                            }
                        }
                        #endregion

                        #region Piece Standard
                        // For a standard part the detail stores the negated source id, so 57
                        // becomes -57. A node found from the search string built with the id is
                        // required; its part name goes into an SQL text formatted with the negated
                        // id, the escaped project name and CurrentCompany.ID.
                        if (packdetRow.PCE_ID.ToInt32() > 0)
                        {
                            var strRequest = string.Format("tag=\"C{0}\"", packdetRow.PCE_ID.ToInt32());

                            var foundNodes = this.Nodes.Find(strRequest, true);

                            rowDet.PCE_ID = -packdetRow.PCE_ID.ToInt32();

                            if (null != foundNodes)
                            {
                                if (foundNodes.Length > 0)
                                {
                                    var partNode = (PartStandardForNode)foundNodes[0].DataKey;

                                    // The SQL is assembled from GlobalResource texts, one per
                                    // line, with the package-specific association and comparison
                                    // texts.
                                    pr = GlobalResource.Msg_VarAssociatePkg + Environment.NewLine;
                                    pr = pr + GlobalResource.DelAndVarTT + Environment.NewLine;
                                    pr = pr + GlobalResource.Msg_SetVarTT + Environment.NewLine;
                                    pr = pr + string.Format(GlobalResource.Msg_ForComparePkgIntoPlan, rowDet.PCE_ID.ToInt32(),
                                             EscapeQuotes(((Project_Base_Row)projectRow).COM_NAM.ToString()), CurrentCompany.ID,
                                             EscapeQuotes(partNode.Name)) + Environment.NewLine;
                                }
                                else
                                {
                                    resOk = false;
                                    break;
                                }
                            }
                            else
                            {
                                resOk = false;
                                break;
                            }
                        }
                        else
                        {
                            // Without a part there is no command for this detail.
                            pr = null;
                        }
                        #endregion

                        // The detail is added before its command is queued, because the command is
                        // tied to this row.
                        packageDetTable.NewRow(rowDet);

                        // The text command is queued on the package detail table and runs after
                        // its rows, bound to rowDet.
                        if (false == string.IsNullOrEmpty(pr))
                        {
                            var cmd = ConnexionManager.PlmMain.GetCommand(pr);
                            cmd.CommandType = System.Data.CommandType.Text;
                            packageDetTable.DbRowCommandExecAfterCollection.Add(new DbRowCommand(cmd, rowDet));
                        }
                    }
                }
            }

            // Shipment pass, built like the package pass. Package references are also re-pointed,
            // so a shipment that refers to a package needs that package checked in the same call.
            foreach (Node node in Nodes)
            {
                if (false == resOk)
                    break;

                if (this.TestNodeKind(node) != NodeKindShipment)
                    continue;

                // Source shipments of the project are loaded once for the folder.
                var st = Shipment_Factory.GetByComId(_Id, false, null);

                foreach (Node subNode in node.Nodes)
                {
                    if (false == resOk)
                        break;

                    if (false == subNode.Checked)
                        continue;

                    // At least one shipment is being copied.
                    detected = true;

                    var stRow = st.FindPrimaryKey(subNode.DataKey);

                    // The new shipment copies every source field except COM_ID, which becomes the
                    // target project.
                    var row = new Shipment_Row(shipTable.GetTable());

                    row.COM_ID = projectRow.COM_ID;
                    row.ADR_ID = stRow.ADR_ID;
                    row.SHP_NAM = stRow.SHP_NAM;
                    row.SHP_STA = stRow.SHP_STA;
                    row.SHP_TYP = stRow.SHP_TYP;
                    row.SHP_CMT1 = stRow.SHP_CMT1;
                    row.SHP_CMT2 = stRow.SHP_CMT2;
                    row.SHP_CMT3 = stRow.SHP_CMT3;
                    row.SHP_GRS_WGT = stRow.SHP_GRS_WGT;
                    row.SHP_NET_WGT = stRow.SHP_NET_WGT;
                    row.SHP_CHK = stRow.SHP_CHK;
                    row.USR_IDC = stRow.USR_IDC;
                    row.USR_IDM = stRow.USR_IDM;
                    row.SHP_DOC_FLG = stRow.SHP_DOC_FLG;
                    row.CON_ID = stRow.CON_ID;
                    row.SHP_TYP_WGT = stRow.SHP_TYP_WGT;
                    shipTable.NewRow(row);

                    var table = ShipmentDet_Factory
                        .GetByShpId(subNode.DataKey.ToInt32(), null);

                    // Every detail of the source shipment is copied onto the new shipment;
                    // unresolved references end this loop as in the package pass.
                    foreach (var shipdetRow in table)
                    {
                        var rowDet = new ShipmentDet_Row(shipDetTable.GetTable());

                        rowDet.SHP_ID = row.SHP_ID;
                        rowDet.SHP_DET_REV = shipdetRow.SHP_DET_REV;
                        rowDet.SHP_DET_QTY = shipdetRow.SHP_DET_QTY;
                        rowDet.SHP_DET_CHK = shipdetRow.SHP_DET_CHK;
                        rowDet.USR_IDC = shipdetRow.USR_IDC;
                        rowDet.USR_IDM = shipdetRow.USR_IDM;
                        rowDet.SFP_ID = shipdetRow.SFP_ID;

                        #region Drawing Affectation
                        if (ObjectExtensions.ToInt32(shipdetRow.DWG_ID) > 0)
                        {
                            if (dicDrdFromDwgId.ContainsKey(shipdetRow.DWG_ID.ToInt32()))
                            {
                                var drdRow = dicDrdFromDwgId[shipdetRow.DWG_ID.ToInt32()];

                                rowDet.DWG_ID = drdRow.DWG_ID;
                                rowDet.DWG_NAM = drdRow.DWG_NAM;
                            }
                            else
                            {
                                resOk = false;
                                break;
                            }
                        }
                        #endregion

                        #region Assemblage Affectation
                        if (ObjectExtensions.ToInt32(shipdetRow.ASS_ID) > 0)
                        {
                            if (dicAssFromAssId.ContainsKey(shipdetRow.ASS_ID.ToInt32()))
                            {
                                var assRow = dicAssFromAssId[shipdetRow.ASS_ID.ToInt32()];

                                rowDet.ASS_ID = assRow.ASS_ID;
                                rowDet.ASS_NAM = assRow.ASS_NAM;
                            }
                            else
                            {
                                resOk = false;
                                break;
                            }
                        }
                        #endregion

                        #region Package Affectation
                        // A package reference must point to a package added in the package pass of
                        // this call.
                        if (shipdetRow.PKG_ID.ToInt32() > 0)
                        {
                            if (dicPckFromPkgId.ContainsKey(shipdetRow.PKG_ID.ToInt32()))
                            {
                                var pkgRow = dicPckFromPkgId[shipdetRow.PKG_ID.ToInt32()];

                                rowDet.PKG_ID = pkgRow.PKG_ID;
                            }
                            else
                            {
                                resOk = false;
                                break;
                            }
                        }
                        #endregion

                        #region Piece Standard
                        // Same standard-part handling as for packages, but with the
                        // shipment-specific association and comparison texts.
                        if (shipdetRow.PCE_ID.ToInt32() > 0)
                        {
                            var strRequest = string.Format("tag=\"C{0}\"", shipdetRow.PCE_ID.ToInt32());

                            var foundNodes = this.Nodes.Find(strRequest, true);

                            rowDet.PCE_ID = -shipdetRow.PCE_ID.ToInt32();

                            if (null != foundNodes)
                            {
                                if (foundNodes.Length > 0)
                                {
                                    var partNode = (PartStandardForNode)foundNodes[0].DataKey;

                                    pr = GlobalResource.Msg_VarAssociateTT + Environment.NewLine;
                                    pr = pr + GlobalResource.DelAndVarTT + Environment.NewLine;
                                    pr = pr + GlobalResource.Msg_SetVarTT + Environment.NewLine;
                                    pr = pr + string.Format(GlobalResource.Msg_ForCompareModIntoPlan, rowDet.PCE_ID.ToInt32(),
                                             EscapeQuotes(((Project_Base_Row)projectRow).COM_NAM.ToString()), CurrentCompany.ID,
                                             EscapeQuotes(partNode.Name)) + Environment.NewLine;
                                }
                                else
                                {
                                    resOk = false;
                                    break;
                                }
                            }
                            else
                            {
                                resOk = false;
                                break;
                            }
                        }
                        else
                        {
                            pr = null;
                        }
                        #endregion

                        // Added before its command, which is bound to this row.
                        shipDetTable.NewRow(rowDet);

                        if (false == string.IsNullOrEmpty(pr))
                        {
                            var cmd = ConnexionManager.PlmMain.GetCommand(pr);
                            cmd.CommandType = System.Data.CommandType.Text;
                            shipDetTable.DbRowCommandExecAfterCollection.Add(new DbRowCommand(cmd, rowDet));
                        }
                    }
                }
            }

            // Both operands are plain booleans, so & gives the same result as &&. Drawings, reused
            // ones included, are marked Termine only when the copy succeeded and at least one
            // package or shipment was copied.
            if (resOk & detected)
            {
                foreach (var item in dicDrdFromDwgId)
                {
                    item.Value.DWG_CAT = DrawingStatus.Termine;
                }
            }

            return resOk;
        }

        /// <summary>
        /// Finds the package and shipment folders among the direct children by exact name. Each
        /// child with a positive id is enabled only when all the content it refers to is checked,
        /// and a disabled child is also unchecked so BuildTable skips it. testShp defaults to true,
        /// while packages are tested only on request.
        /// </summary>
        public void TestPackAndShip(bool testPkg, bool testShp = true)
        {
            var pkg = this.Nodes.Find("All_Pkg", false);
            var shp = this.Nodes.Find("All_Shp", false);

            if (pkg != null && testPkg)
            {
                if (pkg.Length > 0)
                {
                    foreach (Node node in pkg[0].Nodes)
                    {
                        // Package node DataKeys hold the id as a string; a value that does not
                        // convert to a positive number is left untouched.
                        var pkgId = node.DataKey.ToInt32(0);
                        if (pkgId <= 0)
                            continue;

                        node.Enabled = this.IsPackageContentChecked(pkgId);

                        if (!node.Enabled)
                            node.Checked = false;
                    }
                }
            }

            if (shp != null && testShp)
            {
                if (shp.Length > 0)
                {
                    foreach (Node node in shp[0].Nodes)
                    {
                        // Shipment DataKeys are strings too, handled like package ids.
                        var shpId = node.DataKey.ToInt32(0);
                        if (shpId <= 0)
                            continue;

                        node.Enabled = this.IsShipmentContentChecked(shpId);

                        if (!node.Enabled)
                            node.Checked = false;
                    }
                }
            }
        }

        #endregion Méthodes publiques


        #region Méthodes privées

        /// <summary>
        /// Classifies a top-level child by its upper-cased Name: the packages folder ("All_Pkg")
        /// gives the package kind, the shipments folder ("All_Shp") the shipment kind, and anything
        /// else is treated as a drawing.
        /// </summary>
        private int TestNodeKind(Node node)
        {
            // Upper-casing and Contains make the test case-insensitive and accept any name
            // containing the folder keys.
            string temp = node.Name.ToUpper();

            if (temp.Contains("ALL_PKG"))
                return NodeKindPackage;

            if (temp.Contains("ALL_SHP"))
                return NodeKindShipment;

            return NodeKindDrawing;
        }

        /// <summary>
        /// Doubles single quotes for use in SQL string literals: O'Neil becomes O''Neil. Null is
        /// returned as it is.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            if (null == value)
                return value;

            return value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the package's detail rows and, for each positive drawing, assembly or part id,
        /// searches the whole subtree for the node named like LoadChildNodes names it, for example
        /// "Drw_5", "Ass_8" or "Pce_57". The first missing or unchecked node makes the result
        /// false; no rows, or a null reader, gives true. Those prefixes must stay in step with
        /// LoadChildNodes.
        /// </summary>
        private bool IsPackageContentChecked(int pkgId)
        {
            var table = new string[3] { "Drw_", "Ass_", "Pce_" };

            string fullTable = null;

            var data = ConnexionManager.PlmMain
                .GetReader(NormeLin.Plm.Ship.PackageDet.PackageDet_Factory
                .GetAllPackagesDataByPkgIdQuery(pkgId));

            bool isLayerWithCheckedChild = true;

            if (data != null)
            {
                // Reused for every row; each row overwrites all three slots before they are read.
                var value = new int[3] { -1, -1, -1 };

                while (data.Read())
                {
                    value[0] = ObjectExtensions.ToInt32(data["DWG_ID"]);
                    value[1] = ObjectExtensions.ToInt32(data["ASS_ID"]);
                    value[2] = ObjectExtensions.ToInt32(data["PCE_ID"]);

                    // value[i] pairs with the prefix table[i]; ids of 0 or less mean no reference
                    // of that kind.
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i] <= 0)
                            continue;

                        fullTable = table[i] + value[i].ToString();

                        Node[] foundNodes = this.Nodes.Find(fullTable, true);

                        if (null == foundNodes || foundNodes.Length == 0 || !foundNodes[0].Checked)
                        {
                            isLayerWithCheckedChild = false;
                            break;
                        }
                    }

                    // Stops reading at the first failed row, since the answer cannot turn back to
                    // true.
                    if (!isLayerWithCheckedChild)
                        break;
                }

                data.Close();
                data.Dispose();
                data = null;
            }

            return isLayerWithCheckedChild;
        }

        /// <summary>
        /// Same test for a shipment, with a fourth prefix "Pkg_"; a shipment that refers to a
        /// package therefore needs that package's node checked.
        /// </summary>
        private bool IsShipmentContentChecked(int shpId)
        {
            var table = new string[4] { "Drw_", "Ass_", "Pkg_", "Pce_" };

            string fullTable = null;

            var data = ConnexionManager.PlmMain
                .GetReader(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory
                .GetAllShipmentDataByShpIdQuery(shpId));

            bool isLayerWithCheckedChild = true;

            if (data != null)
            {
                var value = new int[4] { -1, -1, -1, -1 };

                while (data.Read())
                {
                    value[0] = ObjectExtensions.ToInt32(data["DWG_ID"]);
                    value[1] = ObjectExtensions.ToInt32(data["ASS_ID"]);
                    value[2] = ObjectExtensions.ToInt32(data["PKG_ID"]);
                    value[3] = ObjectExtensions.ToInt32(data["PCE_ID"]);

                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i] <= 0)
                            continue;

                        fullTable = table[i] + value[i].ToString();

                        Node[] foundNodes = this.Nodes.Find(fullTable, true);

                        if (null == foundNodes || foundNodes.Length == 0 || !foundNodes[0].Checked)
                        {
                            isLayerWithCheckedChild = false;
                            break;
                        }
                    }

                    if (!isLayerWithCheckedChild)
                        break;
                }

                data.Close();
                data.Dispose();
                data = null;
            }

            return isLayerWithCheckedChild;
        }

        /// <summary>
        /// Reloads the children for the newly selected revision, but only while revisions are
        /// managed and the project cell is not unchecked.
        /// </summary>
        private void OnRevisionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (true == Param.GestionRevision)
            {
                if (Cells[0].CheckState != CheckState.Unchecked)
                {
                    this.LoadChildNodes();
                }
            }
        }

        /// <summary>
        /// Rebuilds every child: drawings, assemblies and parts from one flat query, then a
        /// packages folder and a shipments folder. revNum stays -1 when revisions are not managed
        /// or nothing is selected.
        /// </summary>
        private void LoadChildNodes()  
        {
            var revNum = -1;

            if (true == Param.GestionRevision)
            {
                var rev = _rvPicker.SelectedItem;

                if (null != rev)
                    revNum = rev.RevNum;
            }

            // Wait cursor and BeginUpdate cover the rebuild; EndUpdate at the end of the method
            // redraws the tree once.
            this.TreeControl.Cursor = Cursors.WaitCursor;
            this.TreeControl.BeginUpdate();

            // Earlier children and their check states are discarded; every node created below
            // starts checked.
            this.Nodes.Clear();

            // Each row carries a drawing, an assembly and a part. A new drawing node is created
            // whenever DWG_ID differs from the previous row's, so rows of one drawing must arrive
            // together or the drawing appears more than once.
            var dataReader = ConnexionManager.PlmMain
                .GetReader(Project_Factory.RequestGetAllProjectStdItemsForTreeView(_Id, revNum));

            // Ids of the last drawing, assembly and part added; -1 before the first row.
            var inewId_Pce = -1;
            var inewId_Ass = -1;
            var inewId_Drw = -1;

            Node nodePce = null;
            Node nodeAss = null;
            Node nodeDrw = null;

            // A new parent forces a new child even when the child id repeats: assembly 8 under
            // drawings 5 and 6 gets a node under each.
            var isNewDrw = false;
            var isNewAss = false;

            if (null != dataReader)
            {
                while (dataReader.Read())
                {
                    isNewDrw = false;
                    isNewAss = false;

                    var id_Drw = ObjectExtensions.ToInt32(dataReader["DWG_ID"]);
                    var id_Ass = ObjectExtensions.ToInt32(dataReader["ASS_ID"]);
                    var id_Pce = ObjectExtensions.ToInt32(dataReader["PCE_ID"]);

                    // A null id adds no node of that level for the row.
                    if (dataReader["DWG_ID"] != System.DBNull.Value)
                    {
                        if (inewId_Drw != id_Drw)
                        {
                            var dwg = dataReader["DWG_NAM"].ToString().Trim();
                            var qty_Drw = ObjectExtensions.ToInt32(dataReader["DWG_QTY"]);

                            // Drawings get a quantity cell, and a quantity in their text, only
                            // when drawing quantities are used.
                            nodeDrw = CreateNewStdNode(ValvoNia.Base.Param.bQuantitePlan);

                            if (ValvoNia.Base.Param.bQuantitePlan)
                            {
                                // compose("AB", 2) gives "AB - (2)".
                                nodeDrw.Text = compose(dwg, qty_Drw);
                            }
                            else
                            {
                                nodeDrw.Text = dwg;
                            }

                            // Cell layout shared by all item nodes: 1 revision, 2 name, 3
                            // quantity; BuildTable reads cells 2 and 3.
                            nodeDrw.Cells[2].Text = dwg;
                            // "Drw_<id>" is the name the content checks search for; DataKey holds
                            // the id BuildTable looks up.
                            nodeDrw.Name = "Drw_" + id_Drw.ToString();
                            nodeDrw.ImageIndex = 1;
                            nodeDrw.ContextMenu = _cmDrawing;
                            nodeDrw.Cells[1].Text = dataReader["DWG_REV"].ToString().Trim();
                            if (ValvoNia.Base.Param.bQuantitePlan)
                            {
                                nodeDrw.Cells[3].Text = qty_Drw.ToString();
                                nodeDrw.Cells[3].Editable = true;
                            }
                            nodeDrw.DataKey = id_Drw;
                            this.Nodes.Add(nodeDrw);

                            inewId_Drw = id_Drw;
                            isNewDrw = true;
                        }
                    }

                    if (dataReader["ASS_ID"] != System.DBNull.Value)
                    {
                        if ((inewId_Ass != id_Ass) || isNewDrw)
                        {
                            var assy = dataReader["ASS_NAM"].ToString().Trim();
                            var qty_Ass = ObjectExtensions.ToInt32(dataReader["KEYD_QTY"]);

                            // Assembly nodes always have the quantity cell, which CreateNewStdNode
                            // makes editable.
                            nodeAss = CreateNewStdNode(true);

                            nodeAss.Text = compose(assy, qty_Ass);
                            nodeAss.ContextMenu = _cmAssembly;
                            nodeAss.ImageIndex = 2;
                            nodeAss.Name = "Ass_" + id_Ass.ToString();
                            nodeAss.DataKey = id_Ass;
                            nodeAss.Cells[1].Text = dataReader["ASS_REV"].ToString().Trim();
                            nodeAss.Cells[2].Text = assy;
                            nodeAss.Cells[3].Text = qty_Ass.ToString();

                            nodeDrw.Nodes.Add(nodeAss);

                            inewId_Ass = id_Ass;
                            isNewAss = true;
                        }
                    }

                    if (dataReader["PCE_ID"] != System.DBNull.Value)
                    {
                        if ((inewId_Pce != id_Pce) || isNewAss || isNewDrw)
                        {
                            var res = dataReader["PCE_NUM"].ToString().Trim();
                            // The part's cell 1 shows the DWG_REV column of the row.
                            var nameNode = dataReader["DWG_REV"].ToString().Trim();
                            var qty_Pce = ObjectExtensions.ToInt32(dataReader["PCE_QTY"]);
                            var isTube = ObjectExtensions.ToInt32(dataReader["PCE_TUB_PRT"]);

                            nodePce = CreateNewStdNode(true);

                            nodePce.Text = compose(res, qty_Pce);
                            nodePce.Name = "Pce_" + id_Pce.ToString();

                            // Tube parts get image 4, which BuildTable turns back into the tube
                            // flag.
                            nodePce.ImageIndex = isTube == 1 ? 4 : 3;

                            nodePce.Cells[1].Text = nameNode;
                            nodePce.Cells[2].Text = res;
                            nodePce.Cells[3].Text = qty_Pce.ToString();
                            // The DataKey keeps the loaded quantity, so BuildTable can tell
                            // whether the user changed it.
                            nodePce.DataKey = new PartStandardForNode(id_Pce, qty_Pce, res);

                            nodeAss.Nodes.Add(nodePce);

                            inewId_Pce = id_Pce;
                        }
                    }
                }

                dataReader.Close();
                dataReader.Dispose();
                dataReader = null;
            }

            // The packages folder is created at the first package row, so a project without
            // packages has no folder; its name "All_Pkg" is what TestNodeKind and TestPackAndShip
            // look for.
            var dataReader_pkg = ConnexionManager.PlmMain.GetReader(
                NormeLin.Plm.Ship.Package.Package_Factory
                .GetAllPackagesDataByComIdQuery(_Id));

            if (null != dataReader_pkg)
            {
                var nodeRoot = default(Node);
                var nodePkg = default(Node);

                while (dataReader_pkg.Read())
                {
                    if (null == nodeRoot)
                    {
                        nodeRoot = CreateNewStdNode(false);
                        nodeRoot.Text = Traduction.TradWord(GlobalResource.PackageFolder).ToUpper();
                        nodeRoot.Name = "All_Pkg";
                        nodeRoot.ContextMenu = _cmPkg;
                        nodeRoot.ImageIndex = 6;

                        this.Nodes.Add(nodeRoot);
                    }

                    nodePkg = CreateNewStdNode(true);

                    // Text shows name and quantity, for example "Box - (4)".
                    nodePkg.Text = compose(dataReader_pkg["PKG_NAM"].ToString(),
                        ObjectExtensions.ToInt32(dataReader_pkg["PKG_QTY"].ToString()));
                    nodePkg.Name = "Pkg_" + dataReader_pkg["PKG_ID"].ToString();
                    nodePkg.ImageIndex = 6;
                    // The id is kept as a string; BuildTable and TestPackAndShip convert it back
                    // to an integer.
                    nodePkg.DataKey = dataReader_pkg["PKG_ID"].ToString();

                    nodePkg.Cells[1].Text = dataReader_pkg["PKG_GRP"].ToString();
                    nodePkg.Cells[2].Text = dataReader_pkg["PKG_NAM"].ToString();

                    // The package name is fixed, only the quantity can be edited; BuildTable
                    // copies that quantity into PKG_QTY.
                    nodePkg.Cells[2].Editable = false;

                    nodePkg.Cells[3].Text = dataReader_pkg["PKG_QTY"].ToString();
                    nodePkg.Cells[3].Editable = true;

                    nodeRoot.Nodes.Add(nodePkg);
                }

                dataReader_pkg.Close();
                dataReader_pkg.Dispose();
                dataReader_pkg = null;
            }

            // The shipments folder is created the same way, named "All_Shp".
            var dataReader_shp = ConnexionManager.PlmMain
                .GetReader(NormeLin.Plm.Ship.Shipment.Shipment_Factory
                .GetAllShipmentsByComIdQuery(_Id));

            if (null != dataReader_shp)
            {
                var nodeRoot = default(Node);
                var nodeSt = default(Node);

                while (dataReader_shp.Read())
                {
                    if (null == nodeRoot)
                    {
                        nodeRoot = CreateNewStdNode(false);
                        nodeRoot.Text = Traduction.TradWord(GlobalResource.ShipmentFolder).ToUpper();
                        nodeRoot.Name = "All_Shp";
                        nodeRoot.ContextMenu = _cmShp;
                        nodeRoot.ImageIndex = 5;

                        this.Nodes.Add(nodeRoot);
                    }

                    // Shipment nodes have no quantity cell and their text is the plain name, since
                    // compose is called with composeQty false.
                    nodeSt = CreateNewStdNode(false);
                    nodeSt.Text = compose(dataReader_shp["SHP_NAM"].ToString(), 0, false);
                    nodeSt.Name = "Shp_" + dataReader_shp["SHP_ID"].ToString();
                    nodeSt.ImageIndex = 5;
                    nodeSt.DataKey = dataReader_shp["SHP_ID"].ToString();
                    nodeSt.Cells[2].Text = dataReader_shp["SHP_NAM"].ToString();
                    nodeSt.Cells[2].Editable = false;

                    nodeRoot.Nodes.Add(nodeSt);
                }

                dataReader_shp.Close();
                dataReader_shp.Dispose();
                dataReader_shp = null;
            }

            this.TreeControl.EndUpdate();
            this.TreeControl.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Builds a checked, non-editable node and adds a read-only cell 1, an editable text cell 2
        /// and, when addFinition is true, an editable integer cell 3. Without it Cells[3] does not
        /// exist, so quantity code must only touch nodes built with true.
        /// </summary>
        private Node CreateNewStdNode(bool addFinition = true)
        {
            var node = new Node();

            node.CheckBoxVisible = true;
            node.Editable = false;
            node.Checked = true;

            var cell = new Cell("");
            cell.Editable = false;
            node.Cells.Add(cell);

            cell = new Cell("");
            cell.Editable = true;
            cell.EditorType = eCellEditorType.Default;
            node.Cells.Add(cell);

            if (addFinition)
            {
                cell = new Cell("");
                cell.Editable = true;
                cell.EditorType = eCellEditorType.NumericInteger;
                node.Cells.Add(cell);
            }

            return node;
        }

        /// <summary>
        /// Adds the quantity in brackets unless composeQty is false: ("AB", 3) gives "AB - (3)",
        /// and ("AB", 3, false) gives "AB".
        /// </summary>
        private string compose(string tag, int qty, bool composeQty = true)
        {
            if (true == composeQty)
            {
                return string.Format("{0} - ({1})", tag, qty);
            }
            return tag;
        }

        #endregion Méthodes privées


        #region Méthodes avec évenement

        /// <summary>
        /// Reacts only to the node's own first cell. The revision picker is enabled to match the
        /// new state; checking loads the children and unchecking removes them and forces a full
        /// garbage collection. The base handler then runs in both cases.
        /// </summary>
        protected override void OnBeforeCellCheck(Cell cell, AdvTreeCellBeforeCheckEventArgs e)
        {
            if (ReferenceEquals(cell, this.Cells[0]))
            {
                var isCheck = e.NewCheckState != CheckState.Unchecked;

                if (null != _rvPicker)
                {
                    _rvPicker.Enabled = isCheck;
                    _rvPicker.Refresh();
                }

                if (isCheck)
                {
                    this.LoadChildNodes();
                }
                else
                {
                    this.Nodes.Clear();

                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
            }

            base.OnBeforeCellCheck(cell, e);
        }

        #endregion Méthodes avec évenement
    }
}
