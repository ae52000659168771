/*
 * Turns consecutive CAM path points into line or arc input blocks and rebuilds the cut, scribing,
 * lead-cut, chamfer and marking entries of the Input list. GetInput maps both points through
 * GetDrawCoordinates and builds a line when the end point's radius rounds to zero, or an arc
 * otherwise. In both cases it shifts X by Shape.Dx1 + Shape.NivBas and picks the layer from the
 * start point's level. The Rebuild methods act only when Input already holds entries; they remove
 * their own kind of entry, unless clearOld is false, and then append the new blocks at the end of
 * Input. Scribing and lead-cut rebuilds call GetInput on each pair of neighbouring points, and a
 * point flagged End closes its chain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;
using Vector2D = ValvoNia.Cad.Geometry.Geometry2D.Vector2D;
using Math = System.Math;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {
        /// <summary>
        /// Calcul d'un point de découpe à partir d'un point de début et d'un point de fin 
        /// </summary>
        /// <param name="previousPoint">Point de début</param>
        /// <param name="currentPoint">Point de fin</param>
        /// <param name="chamfer">Valeur de chanfrein</param>
        /// <returns>Le bloc CamInput</returns>
        public CamInput GetInput(CamPath previousPoint, CamPath currentPoint, int chamfer = 0,
            int scribingType = 0)
        {
            // If either point is missing, the method returns null instead of a block.
            if (previousPoint == null || currentPoint == null)
            {
                return null;
            }

            // The end point's radius describes the segment that reaches it. Rounding to six
            // decimals makes a radius such as 1e-7 count as a straight line.
            if (currentPoint.Radius.Round(6) == 0)
            {
                double previousPointX = 0, previousPointY = 0, currentPointX = 0, currentPointY = 0;
                Niveau niv;
                // The ref outputs start at zero and receive the 2D drawing coordinates that
                // GetDrawCoordinates works out from the level and X, Y, Z.
                GetDrawCoordinates(previousPoint.niv, previousPoint.X, previousPoint.Y, previousPoint.Z,
                    ref previousPointX, ref previousPointY);
                GetDrawCoordinates(currentPoint.niv, currentPoint.X, currentPoint.Y, currentPoint.Z,
                    ref currentPointX, ref currentPointY);

                var input = new CamInput(encoder, CamInputType.IN_LINE);
                var jin = input.GetProperties<CamInputLineProperties>();
                jin.Typ = "e";
                // Start and end X (and the arc centre X in the other branch) get the same
                // Shape.Dx1 + Shape.NivBas offset, while Y is used unchanged.
                jin.StartX = previousPointX + Shape.Dx1 + Shape.NivBas;
                jin.StartY = previousPointY;

                jin.EndX = currentPointX + Shape.Dx1 + Shape.NivBas;
                jin.EndY = currentPointY;

                // Only the start point's level chooses the layer. A level not handled here leaves
                // Plan as GetProperties returned it.
                niv = previousPoint.niv;
                switch (niv)
                {
                    case Niveau.AME:
                        // On the web, the three angle categories go to the plate scribing layer
                        // instead of the web layer.
                        if (Shape.Category == Profile_Category.ANGLE || Shape.Category == Profile_Category.CORNIERC ||
                            Shape.Category == Profile_Category.CORNIER_INEGAUX)
                        {
                            jin.Plan = new Layer(PlateLayer.Scribing);
                        }
                        else
                        {
                            jin.Plan = new Layer(ProfileLayer.Web);
                        }

                        break;
                    case Niveau.AME_ARRIERE:
                        jin.Plan = new Layer(ProfileLayer.BackWeb);
                        break;
                    case Niveau.AILE_INF:
                        jin.Plan = new Layer(ProfileLayer.BottomFlange);
                        break;
                    case Niveau.AILE_SUP:
                        jin.Plan = new Layer(ProfileLayer.TopFlange);
                        break;
                }

                jin.BaseVal = "p";
                // Chamfer and scribing type are stored as given; the scribing rebuild passes -1
                // for chamfer, and the lead-cut rebuild keeps the defaults of 0.
                jin.Chamfer = chamfer;
                jin.TypeScribing = scribingType;
                return input;
            }
            else
            {
                double previousPointX = 0, previousPointY = 0, currentPointX = 0, currentPointY = 0;

                GetDrawCoordinates(previousPoint.niv, previousPoint.X, previousPoint.Y, previousPoint.Z,
                    ref previousPointX, ref previousPointY);
                GetDrawCoordinates(currentPoint.niv, currentPoint.X, currentPoint.Y, currentPoint.Z,
                    ref currentPointX, ref currentPointY);

                var input = new CamInput(encoder, CamInputType.IN_ARC);
                var jin = input.GetProperties<CamInputArcProperties>();
                jin.ArcType = "2";

                //Rayon de courbure 
                jin.Radius = Math.Abs(currentPoint.Radius.Round(6));

                var start = new Point2D(previousPointX, previousPointY);
                var end = new Point2D(currentPointX, currentPointY);
                // The centre gets the signed rounded radius, while jin.Radius above keeps only its
                // absolute value.
                var center = Arc2D.GetCenter(start, end, currentPoint.Radius.Round(6));

                // Each angle runs from the X axis to the vector from the centre to the point, in
                // degrees. For example, with centre (0,0), a start at (10,0) gives 0.
                jin.StartAngle = Utility.RadiansToDegrees(Vector2D.SignedAngleBetween(Vector2D.AxisX, new Vector2D(start - center)));
                jin.EndAngle = Utility.RadiansToDegrees(Vector2D.SignedAngleBetween(Vector2D.AxisX, new Vector2D(end - center)));

                jin.X = center.X + Shape.Dx1 + Shape.NivBas;
                jin.Y = center.Y;

                var niv = previousPoint.niv;
                switch (niv)
                {
                    case Niveau.AME:
                        if (Shape.Category == Profile_Category.ANGLE || Shape.Category == Profile_Category.CORNIERC ||
                            Shape.Category == Profile_Category.CORNIER_INEGAUX)
                        {
                            jin.Plan = new Layer(PlateLayer.Scribing);
                        }
                        else
                        {
                            jin.Plan = new Layer(ProfileLayer.Web);
                        }

                        break;
                    case Niveau.AME_ARRIERE:
                        jin.Plan = new Layer(ProfileLayer.BackWeb);
                        break;
                    case Niveau.AILE_INF:
                        jin.Plan = new Layer(ProfileLayer.BottomFlange);
                        // On the bottom flange, start and end angles are swapped before the
                        // normalisation below runs on them.
                        double val;
                        val = jin.StartAngle;
                        jin.StartAngle = jin.EndAngle;
                        jin.EndAngle = val;

                        break;
                    case Niveau.AILE_SUP:
                        jin.Plan = new Layer(ProfileLayer.TopFlange);
                        break;
                }

                jin.Chamfer = chamfer;
                jin.TypeScribing = scribingType;

                // A half arc ending at 0 and starting at 180 becomes 180 to 360. The branches
                // below then reorder the angles so the end lies above the start.
                if (Math.Abs(jin.EndAngle) < 0.01 && Math.Abs(jin.StartAngle - 180) < 0.01)
                {
                    jin.EndAngle += 360;
                }

                else if (jin.StartAngle >= 0 && jin.EndAngle < jin.StartAngle)
                {
                    var startAngle = jin.StartAngle;
                    jin.StartAngle = jin.EndAngle;
                    jin.EndAngle = startAngle;
                }
                else if (jin.EndAngle < 0 && jin.StartAngle > jin.EndAngle)
                {
                    var startAngle = jin.StartAngle;
                    jin.StartAngle = jin.EndAngle;
                    jin.EndAngle = startAngle;
                }
                else if (jin.StartAngle < 0 && jin.EndAngle >= 0)
                {
                    var startAngle = jin.StartAngle;
                    jin.StartAngle = jin.EndAngle;
                    jin.EndAngle = startAngle + 360;
                }

                // The swaps above lose the original order, so the direction flag comes only from
                // the sign of the radius: 1 when it is positive, 0 otherwise.
                jin.Trigo = currentPoint.Radius > 0 ? 1 : 0;
                return input;
            }
        }

        /// <summary>
        /// The existing cut entries are replaced by exactly one web input and one flange input,
        /// both produced by Break.GetInputForLevel for this file.
        /// </summary>
        public void RebuildCutsBlocInput()
        {
            if (Input.Count > 0)
            {
                RemoveCutsInput();

                //Result
                var inputWeb = Break.GetInputForLevel(this, InputCutLevel.Web);
                Input.Add(inputWeb);

                var inputFlange = Break.GetInputForLevel(this, InputCutLevel.Flange);
                Input.Add(inputFlange);
            }
        }

        public void RebuildScribingBlocInput(List<CamPath> camPaths = null,
            ScribingType scribingType = ScribingType.Undefined, bool clearOld = true)
        {
            // With no list given, the file's own Scribing points are used.
            if (camPaths == null)
            {
                camPaths = Scribing;
            }

            if (Input.Count > 0)
            {
                if (clearOld)
                {
                    // Removal always passes ScribingType.Undefined, whatever scribingType was
                    // requested.
                    RemoveScribingInput(ScribingType.Undefined);
                }

                CamPath tempPath = null;
                for (int i = 0; i < camPaths.Count; i++)
                {
                    var scribing = camPaths[i];

                    // A block is built only when the previous point is not flagged End, so the
                    // point after an End starts a new run without a connecting segment.
                    if (tempPath != null && !tempPath.End)
                    {
                        // Chamfer -1 marks these blocks as scribing. The scribing type is cast to
                        // int for GetInput.
                        var input = GetInput(tempPath, scribing, -1, (int)scribingType);

                        // Process and probe are copied from the end point of the pair onto
                        // whichever property type GetInput chose.
                        if (input.InputType == CamInputType.IN_ARC)
                        {
                            input.GetProperties<CamInputArcProperties>().ScribingProcess =
                                (int)scribing.ScribingProcess;
                            input.GetProperties<CamInputArcProperties>().Probe = (int)scribing.Probe;
                        }
                        else if (input.InputType == CamInputType.IN_LINE)
                        {
                            input.GetProperties<CamInputLineProperties>().ScribingProcess =
                                (int)scribing.ScribingProcess;
                            input.GetProperties<CamInputLineProperties>().Probe = (int)scribing.Probe;
                        }

                        Input.Add(input);
                    }

                    tempPath = scribing;
                }
            }
        }

        public void RebuildLeadcutBlocInput()
        {
            if (Input.Count > 0)
            {
                RemoveLeadcutInput();
                CamPath tempPath = null;
                for (int i = 0; i < Path.Count; i++)
                {
                    var leadcut = Path[i];

                    // The first point only seeds the chain and produces no block.
                    if (i == 0)
                    {
                        tempPath = leadcut;
                    }
                    else
                    {
                        // After an End the previous point is null, so the next point produces no
                        // block and only becomes the new start.
                        if (tempPath != null)
                        {
                            var input = GetInput(tempPath, leadcut);
                            Input.Add(input);
                        }

                        if (!leadcut.End)
                            tempPath = leadcut;
                        else
                            tempPath = null;
                    }
                }
            }
        }

        /// <summary>
        /// Chamfer entries are only removed here; nothing is added back.
        /// </summary>
        public void RebuildChamferBlocInput()
        {
            if (Input.Count > 0)
            {
                RemoveChamferInput();
            }
        }

        public void RebuildMarkingBlocInput()
        {
            if (Input.Count > 0)
            {
                // All marks are cleared with MarkType.Undefined, then each CamMark in Mark adds
                // one block from GetNewInput, in list order.
                RemoveMarkInput(MarkType.Undefined);

                for (var i = 0; i < Mark.Count; i++)
                {
                    CamInput input = Mark[i].GetNewInput();
                    Input.Add(input);
                }
            }
        }

        /// <summary>
        /// Appends a single block for the given mark; markingType plays no part in the removal or
        /// in the block that is added.
        /// </summary>
        public void RebuildMarkingBlocInput(CamMark mark, MarkType markingType = MarkType.Undefined,
            bool clearOld = true)
        {
            if (Input.Count > 0)
            {
                if (clearOld)
                {
                    // The removal passes MarkType.Undefined, as the rebuild of all marks does,
                    // before this one mark is appended.
                    RemoveMarkInput(MarkType.Undefined);
                }

                CamInput input = mark.GetNewInput();
                Input.Add(input);
            }
        }
    }
}
