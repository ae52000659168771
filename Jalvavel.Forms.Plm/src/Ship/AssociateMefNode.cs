/*
 * Turns a data row about a project's drawing, its assembly and an optional part into a tree node
 * whose selectable entries come from comma-separated id and name lists in that row. The row
 * constructor copies the columns into properties, and BuildNode must run afterwards to add the
 * cells and image key. BuildNode then either marks the node red with an error text or splits the
 * lists into MefInfo items. Those items go to Fill together with an initial item. IsAssembly,
 * which depends on PartId from the constructor, decides both the second cell and which error text
 * is used.
 */
using DevComponents.AdvTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Ship
{
    [DebuggerDisplay("MefId={this.MefId}, MefNam={this.MefNam}")]
    class MefInfo
    {
        public int LmfId { get; set; }
        public int MefId { get; set; }
        public string MefNam { get; set; }


        public override string ToString()
        {
            return this.MefNam;
        }
    }

    [DesignTimeVisible(false)]
    public class AssociateMefNode : NodeWithSelection
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public int DrawingId { get; set; }
        public string DrawingName { get; set; }
        public int AssemblyId { get; set; }
        public string AssemblyName { get; set; }
        public int PartId { get; set; }
        public string PartName { get; set; }
        public string MefIdList { get; set; }
        public string MefNamesList { get; set; }
        public string LmfIdList { get; set; }
        /// <summary>
        /// True only after BuildNode has run CheckAssociation on a node whose id list is empty;
        /// before that the message is still empty.
        /// </summary>
        public bool IsOnError { get { return !string.IsNullOrWhiteSpace(errorMessage); } }

        private string errorMessage = string.Empty;

        public AssociateMefNode()
        {
            this.DisplayNoneItem = true;
            this.NoneItemText = Traduction.TradWord("Non affecté");
        }
        
        public AssociateMefNode( DataRowView row)
            : this()
        {

            // Each id column falls back to -1, and IsAssembly treats a part id below zero as "no
            // part".
            this.ProjectId = row["AC_IDM"].ToInt32(-1);
            this.ProjectName = Convert.ToString( row["AFF_PRJ"]).Trim();
            this.DrawingId = row["ASQ_IDM"].ToInt32(-1);
            this.DrawingName = Convert.ToString( row["ASQ_NOM"]).Trim();
            this.AssemblyId = row["ASB_IDM"].ToInt32(-1);
            this.AssemblyName = Convert.ToString(row["ASB_NOM"]).Trim();
            this.PartId = row["PRT_IDM"].ToInt32(-1);
            this.PartName = Convert.ToString(row["PRT_NOM"]).Trim();
            this.LmfIdList = Convert.ToString(row["LMF_ID_LIST"]);
            this.MefIdList = Convert.ToString(row["MEF_ID_LIST"]);
            this.MefNamesList = Convert.ToString( row["MEF_NAM_LIST"]);

            // A literal "NULL" text is mapped to empty so that CheckAssociation reports it as
            // having no association; the names list is not mapped this way.
            if (this.MefIdList == "NULL")
                this.MefIdList = "";
            if (this.LmfIdList == "NULL")
                this.LmfIdList = "";

            this.Tag = row;
        }

        /// <summary>
        /// Returns true when there is an error, not when the association is valid. Both branches
        /// test the same empty id list, so the assembly branch only chooses the more specific
        /// message.
        /// </summary>
        private bool CheckAssociation()
        {
            if (IsAssembly())
            {
                if (string.IsNullOrEmpty(this.MefIdList))
                {
                    this.errorMessage = "{Aucune MEF associée à cet ensemble}";

                    return true;
                }
            }

            if (string.IsNullOrEmpty(this.MefIdList))
            {
                this.errorMessage = "{Aucune MEF associée}";

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Cells are appended on each call, so calling it twice on one node adds duplicate columns.
        /// The cells are added in this order: assembly name, then "{Ensemble}" or the part name,
        /// then the error text if any.
        /// </summary>
        public void BuildNode(Image mefImage = null)
        {
            this.Text = this.DrawingName.Trim();
            this.Cells.Add(new Cell(this.AssemblyName));            

            if (IsAssembly())
            {
                this.Cells.Add(new Cell("{Ensemble}"));
                this.ImageKey = "asq";
            }
            else
            {
                this.Cells.Add(new Cell(this.PartName));
                this.ImageKey = "prt";
            }
            
            // On error the node gets the "error" image and red style and returns before any entry
            // is parsed or filled.
            if (CheckAssociation())
            {
                this.Style = new DevComponents.DotNetBar.ElementStyle(Color.Red);
                this.Cells.Add(new Cell(Traduction.TradWord(this.errorMessage)));
                this.ImageKey = "error";
                return;
            }
            var mefList = new List<MefInfo>();
            // On va stocker les infos des MEF
            string[] mefIds = this.MefIdList.Split(new char[] { ',' });
            string[] mefNames = this.MefNamesList.Split(new char[] { ',' });
            // The three lists are read by the same index i. The loop runs to the count of names,
            // so an id missing from a shorter id list is read as 0.
            string[] lmfIds = this.LmfIdList.Split(new char[] { ',' });

            for (int i = 0; i < mefNames.Length; i++)
            {
                mefList.Add(new MefInfo()
                {
                    MefId = i < mefIds.Length ? mefIds[i].ToInt32(0) : 0,
                    MefNam = mefNames[i].Trim(),
                    LmfId = i < lmfIds.Length ? lmfIds[i].ToInt32(0) : 0
                });
            }

            MefInfo mefResult = null;

            if (mefList.Count > 0)
            {

                // The initial item is taken before sorting, so it stays the row's first listed
                // entry. For example, with names "B,A" the initial item is B while the list
                // becomes A, B.
                mefResult = mefList[0]; // On prend la première de la liste

                // On trie la liste par nom de MEF
                mefList.Sort((mi1, mi2) => mi1.MefNam.CompareTo(mi2.MefNam));
                
                Fill<MefInfo>(mefList, mefResult, mefImage);
            }

            
            
        }

        public bool IsAssembly()
        {
            return PartId < 0;
        }
    }
}
