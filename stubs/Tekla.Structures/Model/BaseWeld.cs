// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public abstract class BaseWeld : ModelObject
    {
        public enum WeldContourEnum { WELD_CONTOUR_NONE, WELD_CONTOUR_FLUSH, WELD_CONTOUR_CONVEX, WELD_CONTOUR_CONCAVE }
        public enum WeldElectrodeClassificationEnum { WELD_ELECTRODE_CLASSIFICATION_NONE, WELD_ELECTRODE_CLASSIFICATION_35, WELD_ELECTRODE_CLASSIFICATION_42, WELD_ELECTRODE_CLASSIFICATION_50, WELD_ELECTRODE_CLASSIFICATION_E60XX, WELD_ELECTRODE_CLASSIFICATION_E70XX, WELD_ELECTRODE_CLASSIFICATION_E80XX, WELD_ELECTRODE_CLASSIFICATION_E90XX }
        public enum WeldFinishEnum { WELD_FINISH_NONE, WELD_FINISH_GRIND, WELD_FINISH_MACHINE, WELD_FINISH_CHIP, WELD_FINISH_FINISHED_WELD, WELS_FINISH_SMOOTH_TRANSITION }
        public enum WeldIntermittentTypeEnum { CONTINUOUS, CHAIN_INTERMITTENT, STAGGERED_INTERMITTENT }
        public enum WeldNDTInspectionEnum { WELD_NDT_INSPECTION_NONE, WELD_NDT_INSPECTION_A, WELD_NDT_INSPECTION_B, WELD_NDT_INSPECTION_C, WELD_NDT_INSPECTION_D, WELD_NDT_INSPECTION_E }
        public enum WeldProcessTypeEnum { WELD_PROCESS_NONE, WELD_PROCESS_SMAW, WELD_PROCESS_SAW, WELD_PROCESS_GMAW, WELD_PROCESS_FCAW, WELD_PROCESS_ESW, WELD_PROCESS_EGW }
        public enum WeldTypeEnum { WELD_TYPE_NONE, WELD_TYPE_EDGE_FLANGE, WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT, WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT, WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT, WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE, WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE, WELD_TYPE_U_GROOVE_SINGLE_U_BUTT, WELD_TYPE_J_GROOVE_J_BUTT, WELD_TYPE_BEVEL_BACKING, WELD_TYPE_FILLET, WELD_TYPE_PLUG, WELD_TYPE_SPOT, WELD_TYPE_SEAM, WELD_TYPE_SLOT, WELD_TYPE_FLARE_BEVEL_GROOVE, WELD_TYPE_FLARE_V_GROOVE, WELD_TYPE_CORNER_FLANGE, WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET, WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET, WELD_TYPE_MELT_THROUGH, STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT, STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT, WELD_TYPE_EDGE, WELD_TYPE_ISO_SURFACING, WELD_TYPE_FOLD, WELD_TYPE_INCLINED }

        public double AngleAbove { get; set; }
        public WeldContourEnum ContourAbove { get; set; }
        public double EffectiveThroatAbove { get; set; }
        public WeldFinishEnum FinishAbove { get; set; }
        public int IncrementAmountAbove { get; set; }
        public double LengthAbove { get; set; }
        public double PitchAbove { get; set; }
        public string PrefixAboveLine { get; set; } = string.Empty;
        public double RootFaceAbove { get; set; }
        public double RootOpeningAbove { get; set; }
        public double SizeAbove { get; set; }
        public WeldTypeEnum TypeAbove { get; set; }
        public double AngleBelow { get; set; }
        public WeldContourEnum ContourBelow { get; set; }
        public double EffectiveThroatBelow { get; set; }
        public WeldFinishEnum FinishBelow { get; set; }
        public int IncrementAmountBelow { get; set; }
        public double LengthBelow { get; set; }
        public double PitchBelow { get; set; }
        public string PrefixBelowLine { get; set; } = string.Empty;
        public double RootFaceBelow { get; set; }
        public double RootOpeningBelow { get; set; }
        public double SizeBelow { get; set; }
        public WeldTypeEnum TypeBelow { get; set; }
        public bool AroundWeld { get; set; }
        public bool ConnectAssemblies { get; set; }
        public WeldElectrodeClassificationEnum ElectrodeClassification { get; set; }
        public double ElectrodeCoefficient { get; set; }
        public double ElectrodeStrength { get; set; }
        public WeldIntermittentTypeEnum IntermittentType { get; set; }
        public WeldNDTInspectionEnum NDTInspection { get; set; }
        public WeldProcessTypeEnum ProcessType { get; set; }
        public string ReferenceText { get; set; } = string.Empty;
        public bool ShopWeld { get; set; } = true;
        public int WeldNumber { get; set; }
        public string WeldNumberPrefix { get; set; } = string.Empty;
        public ModelObject MainObject { get; set; }
        public ModelObject SecondaryObject { get; set; }

        /// <summary>The weld's seam polygons in the current plane.</summary>
        public ArrayList GetWeldGeometries()
        {
            ArrayList result = new ArrayList();
            foreach (List<Point> seam in ((BaseWeld)Stored).GetGlobalSeams())
            {
                Polygon polygon = new Polygon();
                foreach (Point p in seam)
                    polygon.Points.Add(ToCurrent(p));
                Tekla.Structures.Model.Welding.WeldGeometry geometry = new Tekla.Structures.Model.Welding.WeldGeometry();
                geometry.Polygons.Add(polygon);
                geometry.Position = Stored is Weld ? ((Weld)Stored).Position : Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
                result.Add(geometry);
            }
            return result;
        }

        internal abstract List<List<Point>> GetGlobalSeams();

        public bool GetLogicalWeld(ref LogicalWeld LogicalWeld)
        {
            int id = Identifier.ID;
            LogicalWeld found = (LogicalWeld)Part.FindStored(o => o is LogicalWeld && ((LogicalWeld)o).WeldIds.Contains(id));
            if (found == null)
                return false;
            LogicalWeld = found;
            return true;
        }

        internal override CoordinateSystem GetGlobalCoordinateSystem()
        {
            ModelObject main = MainObject == null ? null : MainObject.Stored;
            return main == null ? new CoordinateSystem() : main.GetGlobalCoordinateSystem();
        }
    }
}
