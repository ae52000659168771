/*
 * Bundles the values for one update, built by one of six constructors: hole size, angle and depth
 * with a tool and points; a machining kind with chamfer strings; a machining kind with points and
 * a tool; a script with a comment; or a material. Each constructor sets only its own properties
 * and leaves the others null, zero or false, so a reader must go by which values are present.
 * Points are stored as double[,] arrays, converted from Point3D through Point2D when needed.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Solrozo.Base.Helpers
{
    [Serializable]
    public class DrafterDprFileUpdater : IDrafterDprFileUpdater
    {
        /// <summary>
        /// Null means no points are held; only the ListPoints setter and the double[,] hole
        /// constructor write this field.
        /// </summary>
        private List<double[,]> listPoints;

        #region Public properties

        public double HoleDiameter { get; set; }
        public double HoleAngle { get; }
        public double HoleDepth { get; }
        public List<double[,]> ListPoints
        {
            get => listPoints;
            internal set
            {
              
                // A non-null value is copied array by array and appended to any points already
                // held, so setting two arrays and then three leaves five; later changes to the
                // caller's arrays do not reach this list.
                if (value != null)
                {
                    if (listPoints == null)
                    {
                        listPoints = new List<double[,]>();
                    }
                    value.ForEach(e => listPoints.Add((double[,])e.Clone()));
                    return;
                }

                // A null value clears the list entirely.
                listPoints = null;
            }
        }
        public GenericTool Tool { get; }
        public string WsName { get; }
        public SolrozoConstants.DrafterAttackType? Amorcage { get; set; }
        public string CutChamfer { get; set; }
        public string MillChamfer { get; set; }
        public Usinage Usinage { get; }
        public bool IsContourInline { get; }
        public int OrderNumber { get; set; }
        public bool CheckPartTags { get; set; }
        public string PartTagAuto { get; set; }
        public string RunSpBasic { get; set; }
        public string PartComment { get; set; }
        public string PartMaterial { get; set; }
        public float Length { get; set; }

        #endregion

        public DrafterDprFileUpdater(double holeDiameter, double holeAngle, List<Point3D> listPoints,
            GenericTool tool, double holeDepth = 0, string wsName = "", SolrozoConstants.DrafterAttackType? amorcage = null,
            bool inline = false)
        {
            HoleDiameter = holeDiameter;
            HoleAngle = holeAngle;
            HoleDepth = holeDepth;

            if (listPoints != null)
            {
                // Through the setter an empty list only creates the backing list; the Add calls
                // below then reach that list through the getter, without cloning.
                ListPoints = new List<double[,]>();
                foreach (var p in listPoints)
                {
                    ListPoints.Add(((Point2D)p).ToArray());
                }
            }

            Tool = tool;
            Amorcage = amorcage;
            WsName = wsName;
            IsContourInline = inline;
        }

        public DrafterDprFileUpdater(double holeDiameter, double holeAngle, List<double[,]> listPoints,
            GenericTool tool, double holeDepth = 0, string wsName = "", SolrozoConstants.DrafterAttackType? amorcage = null,
            bool inline = false)
        {
            HoleDiameter = holeDiameter;
            HoleAngle = holeAngle;
            HoleDepth = holeDepth;
            // Unlike the setter, this keeps the caller's list itself, so changes made to it
            // afterwards show up here.
            this.listPoints = listPoints;
            Tool = tool;
            WsName = wsName;
            Amorcage = amorcage;
            IsContourInline = inline;
        }

        /// <summary>
        /// Tool, ListPoints and the hole values stay unset for a chamfer update.
        /// </summary>
        public DrafterDprFileUpdater(Usinage usinage, string wsName, string cutChamfer, string millChamfer)
        {
            Usinage = usinage;
            WsName = wsName;
            CutChamfer = cutChamfer;
            MillChamfer = millChamfer;
        }

        public DrafterDprFileUpdater(Usinage usinage, List<Point3D> listPoints, GenericTool tool)
        {
            Usinage = usinage;

            if (listPoints != null)
            {
                ListPoints = new List<double[,]>();
                foreach (var p in listPoints)
                {
                    ListPoints.Add(((Point2D)p).ToArray());
                }
            }
            
            Tool = tool;
        }

        public DrafterDprFileUpdater(Usinage usinage, List<double[,]> listPoints, GenericTool tool)
        {
            Usinage = usinage;
            // Goes through the setter, so the arrays are cloned; a null list leaves ListPoints
            // null.
            ListPoints = listPoints;
            Tool = tool;
        }

        /// <summary>
        /// A script and comment update is always treated as a Coupe machining.
        /// </summary>
        public DrafterDprFileUpdater(string runSpBasic, string comment)
        {
            Usinage = Usinage.Coupe;
            RunSpBasic = runSpBasic;
            PartComment = comment;
        }

        public DrafterDprFileUpdater(string material)
        {
            PartMaterial = material;
            // Usinage is fixed to Aucun here, as the script constructor fixes it to Coupe.
            Usinage = Usinage.Aucun;
        }
    }
}
