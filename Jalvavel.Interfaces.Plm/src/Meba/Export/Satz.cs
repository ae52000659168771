/*
 * Builds one export record for a nested bar cut: lengths L1 to L3, angles W1 to W3, start and end
 * mitre angles, a one-letter graphic type and a repeat count. The BarNestingItem constructor
 * clones the item and its part, rotates the clone through RotatePart, keeps the clone's breaks
 * that lie in the export cut plane, and derives every value in one pass. GetGraphicType and
 * GeometryCalculation classify and measure again from the private break and macro lists and the
 * cut plane that the constructors set, and both overwrite StartAngle and EndAngle as a side
 * effect. Equality looks only at the six length and angle values.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;

#endregion

namespace Jalvavel.Interfaces.Plm.Meba.Export;

public class Satz
{
    public Satz()
    {
    }

    /// <summary>
    /// Derives every value from the item's part in a fixed order: rotate the clone, pick the
    /// height, filter breaks, classify, read side angles, mirror them for symmetry, compute cut
    /// lengths, and finally swap angles for the quadrant.
    /// </summary>
    public Satz(BarNestingItem c3dItem, ExportOptions options)
    {
        Reiterations = 1;
        GraphicType = "C";
        CalculateValueTyp = "B";
        W1 = 90;
        W2 = 90;
        _cutPlane = PartPlane.Web;
        _breakValues = new List<PartBreak>();
        _macroValues = new List<PartMacro>();
        Item = c3dItem;
        var part = c3dItem.GetNestingPart().GetPart();
        // The item and the part are cloned so that RotatePart's transformations never touch the
        // nested part itself; the clone is used for quantity and symmetry below.
        var item = (BarNestingItem)c3dItem.Clone();
        var rotatedPart = part.ClonePart(false);
        RotatePart(item, rotatedPart, options);
        // A FlangeLeft cut measures across the profile width and every other plane across its
        // height; this value scales every tangent cut below.
        var height = options.CutPlane == PartPlane.FlangeLeft
            ? rotatedPart.GetProfileItem().GetProfile().GetWidth()
            : rotatedPart.GetProfileItem().GetProfile().GetHeight();
        _cutPlane = options.CutPlane;
        Reiterations = item.Quantity;
        var breaks = new List<PartBreak>();
        if (rotatedPart.GetToolings()?.Breaks?.Count > 0)
        {
            breaks = rotatedPart.GetToolings().Breaks;
        }

        // The filter keeps Web and Flange breaks for a Web cut, and FlangeLeft and FlangeRight
        // breaks for any other plane.
        if (breaks != null && breaks.Count > 0)
        {
            if (_cutPlane == PartPlane.Web)
            {
                _breakValues = breaks.Where(partBreak =>
                    partBreak.Plane == PartPlane.Web || partBreak.Plane == PartPlane.Flange).ToList();
            }
            else
            {
                _breakValues = breaks.Where(partBreak =>
                    partBreak.Plane == PartPlane.FlangeLeft || partBreak.Plane == PartPlane.FlangeRight).ToList();
            }

            // More than two matching breaks match no case, so GraphicType keeps the "C" set at the
            // top of the constructor.
            switch (_breakValues.Count)
            {
                case 0:
                    GraphicType = "C";
                    break;
                case 1:
                    GraphicType = "Y";
                    break;
                case 2:
                    // Two breaks count as L when their angles in the cut plane match: web angles
                    // for a Web cut, flange angles otherwise. Otherwise they give G.
                    GraphicType = _cutPlane == PartPlane.Web
                        ? (_breakValues[0].WebAngle == _breakValues[1].WebAngle ? "L" : "G")
                        : (_breakValues[0].FlangeAngle == _breakValues[1].FlangeAngle ? "L" : "G");
                    break;
            }
        }

        // Each Left break sets StartAngle and each Right break sets EndAngle, and a later break on
        // the same side overwrites an earlier one. Only Web and FlangeLeft planes read an angle
        // here, so a FlangeRight cut leaves both angles at 0.
        if (_breakValues != null && _breakValues.Count > 0)
        {
            foreach (var partBreak in _breakValues)
            {
                if (partBreak.Side == PartBreakSide.Left)
                {
                    if (_cutPlane == PartPlane.Web)
                    {
                        StartAngle = partBreak.WebAngle;
                    }
                    else if (_cutPlane == PartPlane.FlangeLeft)
                    {
                        StartAngle = partBreak.FlangeAngle;
                    }
                }
                else if (partBreak.Side == PartBreakSide.Right)
                {
                    if (_cutPlane == PartPlane.Web)
                    {
                        EndAngle = partBreak.WebAngle;
                    }
                    else if (_cutPlane == PartPlane.FlangeLeft)
                    {
                        EndAngle = partBreak.FlangeAngle;
                    }
                }
            }

            // X negates both angles, Z swaps them, and Y swaps and then negates. For example,
            // Start 10 and End -5 become -10 and 5 under X, -5 and 10 under Z, and 5 and -10 under
            // Y.
            switch (item.Symmetry)
            {
                case SymmetryType.X:
                    StartAngle = -StartAngle;
                    EndAngle = -EndAngle;
                    break;
                case SymmetryType.Y:
                {
                    var tempAngel = StartAngle;
                    StartAngle = EndAngle;
                    EndAngle = tempAngel;
                    StartAngle = -StartAngle;
                    EndAngle = -EndAngle;
                    break;
                }
                case SymmetryType.Z:
                {
                    var tempAngel = StartAngle;
                    StartAngle = EndAngle;
                    EndAngle = tempAngel;
                    break;
                }
            }
        }

        // L1 and L2 start at the full bar length and are shortened below by the cut run-outs that
        // the graphic type needs.
        L1 = rotatedPart.GetProfileItem().Length;
        L2 = rotatedPart.GetProfileItem().Length;

        // The run-out is height times tan(|angle|). For example, height 200 and angle 45 give 200,
        // and height 100 and angle 30 give about 57.7.
        var startCut = height * Math.Tan(Math.Abs(StartAngle * Math.PI / 180));
        var endCut = height * Math.Tan(Math.Abs(EndAngle * Math.PI / 180));

        switch (GraphicType)
        {
            case "C":
                W1 = 90;
                W2 = 90;
                break;
            // Example: height 200, StartAngle 45 and EndAngle -45 give L3 = 200, L1 = length -
            // 200, W1 = 45 and W2 = 45.
            case "L":
            {
                L3 = startCut;
                L1 = L1 - L3;
                W1 = 90 - StartAngle;
                W2 = 90 + EndAngle;
                break;
            }
            // Example: height 100, Start 10 and End -5 give startCut 17.6 and endCut 8.7, so L3 =
            // 26.3, L1 = length - 26.3 and L2 = length, with W1 = 95 and W2 = 85.
            case "Y":
            {
                W1 = 90 + StartAngle + EndAngle;
                W2 = 90 - EndAngle - StartAngle;
                L3 = startCut + endCut;
                L1 = L1 - (StartAngle > 0 ? startCut : 0) - (EndAngle > 0 ? 0 : endCut);
                L2 = L2 - (StartAngle < 0 ? startCut : 0) - (EndAngle < 0 ? 0 : endCut);
                break;
            }
            // L3 is taken from L1 while L1 still holds the full length, so it is the bar length
            // minus the end run-out.
            case "G":
            {
                W1 = 90 - StartAngle;
                W2 = 90 - EndAngle;
                L3 = L1 - endCut;
                L1 = L1 - (StartAngle > 0 ? startCut : 0) - (EndAngle > 0 ? 0 : endCut);
                L2 = L2 - (StartAngle < 0 ? startCut : 0) - (EndAngle < 0 ? 0 : endCut);
                break;
            }
        }

        // The height is stored as text through double.ToString(), so its format follows the
        // current culture.
        Height = height.ToString();
        // This swap runs after L and W are computed, so in the First and Fourth quadrants it
        // changes only the reported StartAngle and EndAngle.
        switch (options.Quadrant)
        {
            case QuadrantType.Fourth:
            case QuadrantType.First:
            {
                var tempAngel2 = StartAngle;
                StartAngle = EndAngle;
                EndAngle = tempAngel2;
                break;
            }
        }
    }

    /// <summary>
    /// Copies the given values as they are. The break and macro lists stay empty, so GetGraphicType
    /// on such an instance returns "C".
    /// </summary>
    public Satz(double reiterations, string graphicType, string calculateValueTyp, string height, double l1, double l2,
        double l3, double w1, double w2, double w3, SatzType type, PartPlane plane, double startAngle, double endAngle)
    {
        Reiterations = reiterations;
        GraphicType = graphicType;
        CalculateValueTyp = calculateValueTyp;
        Height = height;
        L1 = l1;
        L2 = l2;
        L3 = l3;
        W1 = w1;
        W2 = w2;
        W3 = w3;
        Type = type;
        _cutPlane = plane;
        StartAngle = startAngle;
        EndAngle = endAngle;
    }

    /// <summary>
    /// Set from the item quantity by the BarNestingItem constructor.
    /// </summary>
    public double Reiterations { get; set; } = 1;

    public string GraphicType { get; set; } = "C";

    public string CalculateValueTyp { get; set; } = "B";

    public string Height { get; set; }

    public double L1 { get; set; }

    public double L2 { get; set; }

    public double L3 { get; set; }

    /// <summary>
    /// 90 on both ends is the square cut that the "C" type uses.
    /// </summary>
    public double W1 { get; set; } = 90;

    public double W2 { get; set; } = 90;

    public double W3 { get; set; }

    public BarNestingItem Item { get; set; }

    public SatzType Type { get; set; }

    /// <summary>
    /// Decides whether break angles are read from WebAngle (Web) or from FlangeAngle (any other
    /// plane) in all three computing methods.
    /// </summary>
    private PartPlane _cutPlane = PartPlane.Web;

    /// <summary>
    /// Holds only the breaks in the cut plane, in the order of the part's tooling list;
    /// GeometryCalculation treats index 0 and 1 as the first and second mitre.
    /// </summary>
    private List<PartBreak> _breakValues = new();

    /// <summary>
    /// Read by GetGraphicType and GeometryCalculation, which use only Cut and AssymetricalCuts
    /// macros with their L1, W1, L2 and W2 parameters.
    /// </summary>
    private List<PartMacro> _macroValues = new();

    public double StartAngle { get; set; }

    public double EndAngle { get; set; }

    /// <summary>
    /// Classifies from the stored lists, not from the part's breaks. Two breaks give "L" or "G" as
    /// in the constructor. One break with macros on the part, or no break but stored macros, gives
    /// "Y" when the macro's W1 plus W2 exactly equals the profile height and "G" otherwise. No
    /// breaks and no macros give "C", and any other count leaves the initial value.
    /// </summary>
    public string GetGraphicType(Part part)
    {
        var graphicType = "";
        if (_breakValues != null && _breakValues.Count > 0)
        {
            if (_breakValues.Count == 2)
            {
                if (_cutPlane == PartPlane.Web)
                {
                    if (_breakValues[0].WebAngle == _breakValues[1].WebAngle)
                    {
                        graphicType = "L";
                    }
                    else
                    {
                        graphicType = "G";
                    }
                }
                else
                {
                    if (_breakValues[0].FlangeAngle == _breakValues[1].FlangeAngle)
                    {
                        graphicType = "L";
                    }
                    else
                    {
                        graphicType = "G";
                    }
                }
            }
            else if (_breakValues.Count == 1)
            {
                var toolings = part.GetToolings();
                // The part's macro count only chooses this branch; the loop then runs over this
                // instance's own macro list, and the last matching macro decides the result.
                if (toolings?.Macros?.Count > 0)
                {
                    foreach (var macro in _macroValues)
                    {
                        if (macro.Name != FinToolingName.Cut && macro.Name != FinToolingName.AssymetricalCuts)
                        {
                            continue;
                        }

                        var l1 = macro.Parameters[ParameterHelper.L1];
                        var w1 = macro.Parameters[ParameterHelper.W1];
                        var l2 = macro.Parameters[ParameterHelper.L2];
                        var w2 = macro.Parameters[ParameterHelper.W2];
                        // The ratio L1 over W1 is the tangent of the macro's angle, so with L1 =
                        // 50 and W1 = 50 it yields 45 degrees. That angle is written to EndAngle
                        // for a Bottom macro and to StartAngle for a Top macro.
                        var alpha = l1 / w1;

                        if (macro.GetPosition() == PartMacroPosition.Bottom)
                        {
                            EndAngle = Math.Atan(alpha) * (180 / Math.PI);
                        }
                        else if (macro.GetPosition() == PartMacroPosition.Top)
                        {
                            StartAngle = Math.Atan(alpha) * (180 / Math.PI);
                        }

                        // The exact double comparison needs W1 + W2 to match the profile height
                        // with no rounding difference.
                        if (w1 + w2 == part.GetProfileItem().GetProfile().GetHeight())
                        {
                            graphicType = "Y";
                        }
                        else
                        {
                            graphicType = "G";
                        }
                    }
                }
                else
                {
                    // A single break without macros on the part counts as "Y".
                    graphicType = "Y";
                }
            }
        }
        else if (_macroValues != null && _macroValues.Count > 0)
        {
            foreach (var macro in _macroValues)
            {
                if (macro.Name != FinToolingName.Cut && macro.Name != FinToolingName.AssymetricalCuts)
                {
                    continue;
                }

                var l1 = macro.Parameters[ParameterHelper.L1];
                var w1 = macro.Parameters[ParameterHelper.W1];
                var l2 = macro.Parameters[ParameterHelper.L2];
                var w2 = macro.Parameters[ParameterHelper.W2];

                if (w1 + w2 == part.GetProfileItem().GetProfile().GetHeight())
                {
                    graphicType = "Y";
                }
                else
                {
                    graphicType = "G";
                }
            }
        }
        else
        {
            graphicType = "C";
        }

        return graphicType;
    }

    /// <summary>
    ///     Berechnung der Geometriemaße der gegebenen Art
    /// </summary>
    public void GeometryCalculation(string graphicType, Part part)
    {
        var itemLength = part.GetProfileItem().Length;
        var height = part.GetProfileItem().GetProfile().GetHeight();

        var alpha1 = 0.0;
        var alpha2 = 0.0;
        if (_breakValues.Count > 0)
        {
            // Missing breaks leave alpha1 and alpha2 at 0.
            alpha1 = _cutPlane == PartPlane.Web ? _breakValues[0].WebAngle : _breakValues[0].FlangeAngle;
            if (_breakValues.Count > 1)
            {
                alpha2 = _cutPlane == PartPlane.Web ? _breakValues[1].WebAngle : _breakValues[1].FlangeAngle;
            }
        }

        //array with the mitres
        var cutAngles = new List<double> { alpha1, alpha2 };

        //calculation parameter for the different mitres
        var zST1 = 0.0;

        var schk1 = 0.0;
        var schk2 = 0.0;

        var tanTheta1 = 0.0;
        var tanTheta2 = 0.0;
        // The macro values are read only for Y and P. Otherwise schk1, schk2 and the tangents stay
        // 0, and zST1 is the first mitre's run-out.
        if ((graphicType == "Y" || graphicType == "P") && _macroValues.Count > 0)
        {
            zST1 = Math.Tan(Math.Abs(alpha1) * (Math.PI / 180)) * height;

            schk1 = _macroValues[0].Parameters[ParameterHelper.L1];
            var ck1 = _macroValues[0].Parameters[ParameterHelper.W1];

            schk2 = _macroValues[0].Parameters[ParameterHelper.L2];
            var ck2 = _macroValues[0].Parameters[ParameterHelper.W2];

            // These are double divisions, so a zero W1 or L2 parameter gives infinity, and Atan of
            // that gives 90 degrees.
            tanTheta1 = schk1 / ck1;
            tanTheta2 = ck2 / schk2;
        }

        switch (graphicType)
        {
            case "A":
            {
                L1 = itemLength;
                L2 = itemLength;
                L3 = 0;

                W1 = 90;
                W2 = 90;
                W3 = 0;

                StartAngle = 0;
                EndAngle = 0;
                break;
            }
            // Uses alpha1 for both ends, so both lengths lose the same run-out and the ends are W1
            // = 90 - alpha1 and W2 = 90 + alpha1.
            case "B":
            {
                L3 = Math.Tan(Math.Abs(alpha1) * (Math.PI / 180)) * height;
                L1 = itemLength - L3;
                L2 = itemLength - L3;

                W1 = 90 - alpha1;
                W2 = 90 + alpha1;
                W3 = 0;

                StartAngle = alpha1;
                EndAngle = alpha1;
                break;
            }
            case "G":
            {
                L1 = itemLength;
                L2 = itemLength;
                L3 = Math.Tan(Math.Abs(alpha1) * (Math.PI / 180)) * height;
                // A positive angle shortens the length on its own side (Left to L1, Right to L2),
                // and a zero or negative angle shortens the opposite one. For example, alpha1 -30
                // on the Left with height 100 makes L3 about 57.7 and reduces L2 by that, with W1
                // 60 and W2 120.
                if (alpha1 > 0)
                {
                    if (_breakValues[0].Side == PartBreakSide.Left)
                    {
                        L1 -= L3;
                    }
                    else if (_breakValues[0].Side == PartBreakSide.Right)
                    {
                        L2 -= L3;
                    }
                }
                else if (_breakValues[0].Side == PartBreakSide.Left)
                {
                    L2 -= L3;
                }
                else if (_breakValues[0].Side == PartBreakSide.Right)
                {
                    L1 -= L3;
                }

                W1 = 90 + alpha1;
                W2 = 90 - alpha1;
                W3 = 0;

                // A break with neither side leaves both angles as they were.
                if (_breakValues[0].Side == PartBreakSide.Left)
                {
                    StartAngle = alpha1;
                    EndAngle = 0;
                }

                if (_breakValues[0].Side == PartBreakSide.Right)
                {
                    StartAngle = 0;
                    EndAngle = alpha1;
                }

                break;
            }
            case "L":
            {
                L1 = itemLength;
                L2 = itemLength;
                // The same sign and side rule as in G is applied to each of the two mitres. L3
                // ends as the bar length minus the Right-side mitre's run-out.
                for (var index = 0; index < 2; index++)
                {
                    var cut = Math.Tan(Math.Abs(cutAngles[index]) * (Math.PI / 180)) * height;
                    if (cutAngles[index] > 0)
                    {
                        if (_breakValues[index].Side == PartBreakSide.Left)
                        {
                            L1 -= cut;
                        }
                        else if (_breakValues[index].Side == PartBreakSide.Right)
                        {
                            L2 -= cut;
                        }
                    }
                    else if (_breakValues[index].Side == PartBreakSide.Left)
                    {
                        L2 -= cut;
                    }
                    else if (_breakValues[index].Side == PartBreakSide.Right)
                    {
                        L1 -= cut;
                    }

                    if (_breakValues[index].Side == PartBreakSide.Right)
                    {
                        L3 = itemLength - cut;
                    }
                }

                W1 = 90 - alpha1;
                W2 = 90 - alpha2;
                W3 = 0;

                // The second check runs last, so when both breaks are on the Left the second
                // break's order wins.
                if (_breakValues[0].Side == PartBreakSide.Left)
                {
                    StartAngle = alpha1;
                    EndAngle = alpha2;
                }

                if (_breakValues[1].Side == PartBreakSide.Left)
                {
                    StartAngle = alpha2;
                    EndAngle = alpha1;
                }

                break;
            }
            case "Y":
            {
                // With a break, L2 also loses the mitre run-out zST1 and W2 is that mitre's angle;
                // without one, W2 stays square at 90.
                if (_breakValues != null && _breakValues.Count > 0)
                {
                    L1 = itemLength - schk1;
                    L2 = itemLength - zST1 - schk2;
                    L3 = itemLength;

                    W1 = Math.Atan(tanTheta1) * (180 / Math.PI);
                    W2 = 90 - alpha1;
                    W3 = 90 + Math.Atan(tanTheta2) * (180 / Math.PI);

                    if (_breakValues[0].Side == PartBreakSide.Left)
                    {
                        StartAngle = alpha1;
                        EndAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                    }

                    if (_breakValues[0].Side == PartBreakSide.Right)
                    {
                        StartAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                        EndAngle = alpha1;
                    }
                }
                else
                {
                    L1 = itemLength - schk1;
                    L2 = itemLength - schk2;
                    L3 = itemLength;

                    W1 = Math.Atan(tanTheta1) * (180 / Math.PI);
                    W2 = 90;
                    W3 = 90 + Math.Atan(tanTheta2) * (180 / Math.PI);

                    // Only a Bottom or Top macro sets the angles; any other position keeps the
                    // previous values.
                    if (_macroValues[0].GetPosition() == PartMacroPosition.Bottom)
                    {
                        EndAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                        StartAngle = 0;
                    }
                    else if (_macroValues[0].GetPosition() == PartMacroPosition.Top)
                    {
                        StartAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                        EndAngle = 0;
                    }
                }

                break;
            }
            // Runs the same formulas as "Y".
            case "P":
            {
                if (_breakValues != null && _breakValues.Count > 0)
                {
                    L1 = itemLength - schk1;
                    L2 = itemLength - zST1 - schk2;
                    L3 = itemLength;

                    W1 = Math.Atan(tanTheta1) * (180 / Math.PI);
                    W2 = 90 - alpha1;
                    W3 = 90 + Math.Atan(tanTheta2) * (180 / Math.PI);

                    if (_breakValues[0].Side == PartBreakSide.Left)
                    {
                        StartAngle = alpha1;
                        EndAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                    }

                    if (_breakValues[0].Side == PartBreakSide.Right)
                    {
                        StartAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                        EndAngle = alpha1;
                    }
                }
                else
                {
                    L1 = itemLength - schk1;
                    L2 = itemLength - schk2;
                    L3 = itemLength;

                    W1 = Math.Atan(tanTheta1) * (180 / Math.PI);
                    W2 = 90;
                    W3 = 90 + Math.Atan(tanTheta2) * (180 / Math.PI);

                    if (_macroValues[0].GetPosition() == PartMacroPosition.Bottom)
                    {
                        EndAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                        StartAngle = 0;
                    }
                    else if (_macroValues[0].GetPosition() == PartMacroPosition.Top)
                    {
                        StartAngle = Math.Atan(tanTheta1) * (180 / Math.PI);
                        EndAngle = 0;
                    }
                }

                break;
            }
        }
    }

    /// <summary>
    ///     Hilfefunktion zur Darstellung eines Profilwinkels in einem Zusammengeführtem Profil;
    ///     Drehung um die Mittelpunkte des Profils
    /// </summary>
    public void RotatePart(BarNestingItem barNestingItem, Part part, ExportOptions options)
    {
        part.ClearAllTransformations();
        var rotationX = false;
        var rotationY = false;

        var profile = part.GetProfile();

        switch (barNestingItem.Symmetry)
        {
            case SymmetryType.X:
                rotationX = !rotationX;
                break;
            case SymmetryType.Y:
                rotationY = !rotationY;
                break;
            case SymmetryType.Z:
                rotationX = !rotationX;
                rotationY = !rotationY;
                break;
        }

        var rotationType = SymmetryType.None;
        if (profile != null)
        {
            if (profile.Type == SectionType.I)
            {
                rotationType = options.Export.Symmetries.IProfileSymmetry;
            }
            else if (profile.Type == SectionType.U)
            {
                rotationType = options.Export.Symmetries.UProfileSymmetry;
            }
            else if (profile.Type == SectionType.L)
            {
                rotationType = options.Export.Symmetries.LProfileSymmetry;
            }
            else if (profile.Type == SectionType.M)
            {
                rotationType = options.Export.Symmetries.MProfileSymmetry;
            }
            else if (profile.Type == SectionType.B)
            {
                rotationType = options.Export.Symmetries.BProfileSymmetry;
            }
            else if (profile.Type == SectionType.C)
            {
                rotationType = options.Export.Symmetries.CProfileSymmetry;
            }

            switch (rotationType)
            {
                case SymmetryType.X:
                    rotationX = !rotationX;
                    break;
                case SymmetryType.Y:
                    rotationY = !rotationY;
                    break;
                case SymmetryType.Z:
                    rotationX = !rotationX;
                    rotationY = !rotationY;
                    break;
            }
        }

        // A part that has no profile is treated like a non-L type when both flags are set.
        if (rotationX && rotationY)
        {
            // Both flags set add C1180 for non-L profiles, but A090 followed by C1800 for L
            // profiles. Only X adds A180 and only Y adds C1800.
            if (profile?.Type != SectionType.L)
            {
                part.AddRotation(RotationType.C1180);
            }
            else
            {
                part.AddRotation(RotationType.A090);
                part.AddRotation(RotationType.C1800);
            }
        }
        else if (rotationX)
        {
            part.AddRotation(RotationType.A180);
        }
        else if (rotationY)
        {
            part.AddRotation(RotationType.C1800);
        }

        // The added rotations are applied to the part here, so a caller reading the profile after
        // this call sees the rotated part.
        part.ApplyAllTransformations();
    }

    /// <summary>
    /// Every instance returns the same constant, so equal instances keep equal hashes even after
    /// their compared properties change.
    /// </summary>
    public override int GetHashCode()
    {
        return 1;
    }


    /// <summary>
    /// Compares only L1 to L3 and W1 to W3, with exact double equality; count, type, height, start
    /// and end angles and the item are ignored.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        var s2 = obj as Satz;

        if (s2 == null)
        {
            return false;
        }

        return L1 == s2.L1 && L2 == s2.L2 && L3 == s2.L3 && W1 == s2.W1 && W2 == s2.W2 && W3 == s2.W3
            ? true
            : false;
    }

    /// <summary>
    /// The static object.Equals returns true for two nulls or the same reference and false when
    /// only one side is null; otherwise it calls the override above.
    /// </summary>
    public static bool operator ==(Satz s1, Satz s2)
    {
        return Equals(s1, s2);
    }

    public static bool operator !=(Satz s1, Satz s2)
    {
        return !Equals(s1, s2);
    }
}
