/*
 * Sets up a side-by-side tool comparison between a workstation and its hole parameter set, shown
 * in two AdvTree controls. The constructor stores a comparer and sets the right header caption.
 * BuildColumns gives the left tree 15 columns and the right tree 16. DoTraitements, only when a
 * comparer was supplied, adds the parameter table to SpDatabase and then runs FillComparisonTrees
 * through InvokeMethod, which attaches the comparison root nodes to both trees. NodeToRow builds a
 * new parameter row from a right-side tool node, while UpdateRowValues overwrites only the
 * non-identifying fields of a row that already exists.
 */
using Jalvavel.Solrozo.Base.Helpers;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;
using System.Windows.Forms;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace Jalvavel.Forms.Plm.Actcut
{

   /// <summary>
   /// A sealed specialisation of FormCompareToolsManager that supplies the column layout, the fill
   /// step and the tool-to-row mapping through the base class's overridable hooks.
   /// </summary>
   public sealed class FormFNCCompareToolsManager : FormCompareToolsManager
   {

      /// <summary>
      /// The workstation row and parameter table go to the base constructor. The comparer may be
      /// null, in which case DoTraitements does nothing and both trees stay empty.
      /// </summary>
      public FormFNCCompareToolsManager(
          WorkstationViewRow workstationViewRow,
          WsHoleParamset_Table wsHoleParamsetTable,
          GenericToolListComparer genericToolListComparer)
          : base(workstationViewRow, wsHoleParamsetTable)
      {
         // This reference is the only gate checked by DoTraitements before any database or tree
         // work starts.
         this.genericToolListComparer = genericToolListComparer;
         // The caption is looked up in StringTable by numeric key, like every visible text in this
         // form.
         HeaderTextRight = StringTable.Get(140540);
      }

      /// <summary>
      /// Every column's ColumnName, Name and Text comes from StringTable keys. The right tree
      /// repeats the left layout position by position with the same ColumnName, Text and width keys
      /// but different Name keys, then adds one extra narrow column. Left widths add up to 1190
      /// (150 for the first column plus thirteen columns of 60 or 100), and the right tree reaches
      /// 1215 with its 25-wide trailer.
      /// </summary>
      protected override void BuildColumns()
      {
         // The first column of each tree sets no Text, only ColumnName and Name, and is the widest
         // at 150.
         ColumnHeader columnHeader = new ColumnHeader
         {
            ColumnName = StringTable.Get(140167),
            Name = StringTable.Get(140281),
            SortingEnabled = false,
            Width = { Absolute = 150 }
         };
         ColumnHeader columnHeader2 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142661),
            Name = StringTable.Get(142334),
            SortingEnabled = false,
            Text = StringTable.Get(142687),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader3 = new ColumnHeader
         {
            ColumnName = StringTable.Get(139888),
            Name = StringTable.Get(139416),
            SortingEnabled = false,
            Text = StringTable.Get(142714),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader4 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140098),
            Name = StringTable.Get(142408),
            SortingEnabled = false,
            Text = StringTable.Get(140126),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader5 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140201),
            Name = StringTable.Get(142425),
            SortingEnabled = false,
            Text = StringTable.Get(139509),
            Width = { Absolute = 60 }
         };
         // From this column through columnHeader15, every left column allows sorting, while the
         // first five do not.
         ColumnHeader columnHeader6 = new ColumnHeader
         {
            ColumnName = StringTable.Get(139465),
            Name = StringTable.Get(142554),
            SortingEnabled = true,
            Text = StringTable.Get(143243),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader7 = new ColumnHeader
         {
            ColumnName = StringTable.Get(143351),
            Name = StringTable.Get(142119),
            SortingEnabled = true,
            Text = StringTable.Get(142916),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader8 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142598),
            Name = StringTable.Get(142185),
            SortingEnabled = true,
            Text = StringTable.Get(142507),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader9 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142522),
            Name = StringTable.Get(142244),
            SortingEnabled = true,
            Text = StringTable.Get(142478),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader10 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142486),
            Name = StringTable.Get(142237),
            SortingEnabled = true,
            Text = StringTable.Get(140051),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader11 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140057),
            Name = StringTable.Get(142313),
            SortingEnabled = true,
            Text = StringTable.Get(140158),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader12 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140077),
            Name = StringTable.Get(139496),
            SortingEnabled = true,
            Text = StringTable.Get(140077),
            Width = { Absolute = 60 }
         };
         // Here and in columnHeader12 the same key is used for both ColumnName and Text.
         ColumnHeader columnHeader13 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140083),
            Name = StringTable.Get(142267),
            SortingEnabled = true,
            Text = StringTable.Get(140083),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader14 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142131),
            Name = StringTable.Get(142222),
            SortingEnabled = true,
            Text = StringTable.Get(142091),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader15 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142568),
            Name = StringTable.Get(142576),
            SortingEnabled = true,
            Text = StringTable.Get(142591),
            Width = { Absolute = 100 }
         };
         // The right tree's columns start here and follow the left order exactly: each position
         // reuses the left counterpart's ColumnName key, Text key and width.
         ColumnHeader columnHeader16 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140167),
            Name = StringTable.Get(142541),
            SortingEnabled = false,
            Width = { Absolute = 150 }
         };
         ColumnHeader columnHeader17 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142661),
            Name = StringTable.Get(142670),
            SortingEnabled = false,
            Text = StringTable.Get(142687),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader18 = new ColumnHeader
         {
            ColumnName = StringTable.Get(139888),
            Name = StringTable.Get(142697),
            SortingEnabled = false,
            Text = StringTable.Get(142714),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader19 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140098),
            Name = StringTable.Get(140108),
            SortingEnabled = false,
            Text = StringTable.Get(140126),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader20 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140201),
            Name = StringTable.Get(140212),
            SortingEnabled = false,
            Text = StringTable.Get(139509),
            Width = { Absolute = 60 }
         };
         // On the right side only this column and columnHeader28 allow sorting, unlike the left
         // side, where all ten columns from the sixth onward do.
         ColumnHeader columnHeader21 = new ColumnHeader
         {
            ColumnName = StringTable.Get(139465),
            Name = StringTable.Get(143293),
            SortingEnabled = true,
            Text = StringTable.Get(143243),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader22 = new ColumnHeader
         {
            ColumnName = StringTable.Get(143351),
            Name = StringTable.Get(142948),
            SortingEnabled = false,
            Text = StringTable.Get(142916),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader23 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142598),
            Name = StringTable.Get(142620),
            SortingEnabled = false,
            Text = StringTable.Get(142507),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader24 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142522),
            Name = StringTable.Get(142464),
            SortingEnabled = false,
            Text = StringTable.Get(142478),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader25 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142486),
            Name = StringTable.Get(142491),
            SortingEnabled = false,
            Text = StringTable.Get(140051),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader26 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140057),
            Name = StringTable.Get(140062),
            SortingEnabled = false,
            Text = StringTable.Get(140158),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader27 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140077),
            Name = StringTable.Get(140511),
            SortingEnabled = false,
            Text = StringTable.Get(140077),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader28 = new ColumnHeader
         {
            ColumnName = StringTable.Get(140083),
            Name = StringTable.Get(140095),
            SortingEnabled = true,
            Text = StringTable.Get(140083),
            Width = { Absolute = 60 }
         };
         ColumnHeader columnHeader29 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142131),
            Name = StringTable.Get(142139),
            SortingEnabled = false,
            Text = StringTable.Get(142091),
            Width = { Absolute = 100 }
         };
         ColumnHeader columnHeader30 = new ColumnHeader
         {
            ColumnName = StringTable.Get(142568),
            Name = StringTable.Get(142105),
            SortingEnabled = false,
            Text = StringTable.Get(142591),
            Width = { Absolute = 100 }
         };
         // This trailing column exists only in the right tree and sets neither ColumnName nor
         // Text, only a Name key and a width of 25.
         ColumnHeader columnHeader31 = new ColumnHeader
         {
            Name = StringTable.Get(143251),
            SortingEnabled = false,
            Width = { Absolute = 25 }
         };
         // The order of these Add calls sets the display order. The left and right blocks use the
         // same sequence, so the same position holds the same caption on both sides, and
         // reordering one block alone would break that pairing.
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader2);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader3);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader4);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader5);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader6);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader7);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader8);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader9);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader10);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader11);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader12);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader13);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader14);
         Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeader15);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader16);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader17);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader18);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader19);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader20);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader21);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader22);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader23);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader24);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader25);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader26);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader27);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader28);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader29);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader30);
         Form.compareControl1.AdvTreeRight.Columns.Add(columnHeader31);
         // With about 1190 to 1215 units of fixed column width per tree, horizontal scroll bars
         // are turned on so that columns beyond the visible area can still be reached.
         Form.compareControl1.AdvTreeRight.HScrollBarVisible = true;
         Form.compareControl1.AdvTreeLeft.HScrollBarVisible = true;
      }

      /// <summary>
      /// When the comparer is null, neither the table registration nor the tree fill happens.
      /// Otherwise the table is added to SpDatabase first, and only then is the fill step run.
      /// </summary>
      protected override void DoTraitements()
      {
         if (genericToolListComparer != null)
         {
            // The parameter table is registered before the trees are filled, so the registration
            // is in place by the time FillComparisonTrees executes.
            SpDatabase.Add(wsHoleParamsetTable);
            // The fill step is handed to InvokeMethod wrapped in a MethodInvoker, the
            // parameterless WinForms delegate type, rather than being called directly.
            InvokeMethod(new MethodInvoker(FillComparisonTrees));
         }
      }

      /// <summary>
      /// Builds a fresh row bound to the table returned by GetTable and copies every tool property,
      /// including the identifying ones: type, code, description and the three diameters. Type is
      /// read through Type.Value and cast to int, and the Disabled flag becomes 1 for true and 0
      /// for false.
      /// </summary>
      protected override WsHoleParamset_Row NodeToRow(ToolNode rightToolNode)
      {
         return new WsHoleParamset_Row(wsHoleParamsetTable.GetTable())
         {
            WSH_TYP = (int)rightToolNode.Tool.Type.Value,
            WSH_OUTIL = rightToolNode.Tool.Code,
            WSH_DES = rightToolNode.Tool.Description,
            WSH_DIA = rightToolNode.Tool.Diameter,
            WSH_MIN = rightToolNode.Tool.DiameterMini,
            WSH_MAX = rightToolNode.Tool.DiameterMaxi,
            WSH_COD = rightToolNode.Tool.DrillType,
            WSH_DIS = rightToolNode.Tool.Disabled ? 1 : 0,
            WSH_FLG = rightToolNode.Tool.Properties,
            WSH_ANG_LIST = rightToolNode.Tool.ListeAngles,
            WSH_LEN = rightToolNode.Tool.Height,
            WSH_WID = rightToolNode.Tool.Width,
            WSH_E_MIN = rightToolNode.Tool.EMin,
            WSH_E_MAX = rightToolNode.Tool.EMax,
            WSH_VIT = rightToolNode.Tool.Speed,
            WSH_ANG = rightToolNode.Tool.Angle,
            WSH_DEBH = rightToolNode.Tool.HBegin,
            WSH_FINH = rightToolNode.Tool.HEnd,
            WSH_TOOL_LEN = rightToolNode.Tool.ToolLength
         };
      }

      /// <summary>
      /// Only the fields from WSH_DIS onward are refreshed. Type, code, description, the diameters
      /// and WSH_COD keep the values the row already has, unlike NodeToRow, which sets all of them.
      /// For example, a tool whose Disabled is true gets WSH_DIS = 1 while its WSH_OUTIL stays
      /// untouched.
      /// </summary>
      protected override void UpdateRowValues(ToolNode rightNode, WsHoleParamset_Row wshpRow)
      {
         wshpRow.WSH_DIS = rightNode.Tool.Disabled ? 1 : 0;
         wshpRow.WSH_FLG = (int)rightNode.Tool.Properties;
         wshpRow.WSH_ANG_LIST = rightNode.Tool.ListeAngles;
         wshpRow.WSH_LEN = rightNode.Tool.Height;
         wshpRow.WSH_WID = rightNode.Tool.Width;
         wshpRow.WSH_E_MIN = rightNode.Tool.EMin;
         wshpRow.WSH_E_MAX = rightNode.Tool.EMax;
         wshpRow.WSH_VIT = rightNode.Tool.Speed;
         wshpRow.WSH_ANG = rightNode.Tool.Angle;
         wshpRow.WSH_DEBH = rightNode.Tool.HBegin;
         wshpRow.WSH_FINH = rightNode.Tool.HEnd;
         wshpRow.WSH_TOOL_LEN = rightNode.Tool.ToolLength;
      }

      /// <summary>
      /// Calls CreateComparaisonNodes and then adds wsPlmNode to the left tree and wsOtherNode to
      /// the right tree. The BeginUpdate and EndUpdate pair wraps only the right tree.
      /// </summary>
      private void FillComparisonTrees()
      {
         Form.compareControl1.AdvTreeRight.BeginUpdate();
         CreateComparaisonNodes();
         // Both root nodes must be non-null. If either is missing, neither tree gets a node, so
         // one side is never filled while the other stays empty.
         if (wsPlmNode != null && wsOtherNode != null)
         {
            Form.compareControl1.AdvTreeLeft.Nodes.Add(wsPlmNode);
            Form.compareControl1.AdvTreeRight.Nodes.Add(wsOtherNode);
         }
         // This EndUpdate pairs with the BeginUpdate at the start of the method, so the right tree
         // redraws once after its node has been added.
         Form.compareControl1.AdvTreeRight.EndUpdate();
      }
   }
}
