/*
 * Models a W bent profile whose seven dimensions are kept in the inherited dimensions dictionary.
 * Each property reads its DimensionIndex key with a default of 0 and writes only when the value
 * changes. The keys map as follows: WebHeight to BentW3, TopFlangeWidth to BentH,
 * BottomFlangeWidth to BentW2, Thickness to BentW1 and BottomFlangeAngle to BentW1Ang, while the
 * two radii use BentR2 and BentR1 as BentE2 does. The flange width and flange thickness queries
 * return null, and only the web thickness reads a stored value. GetContours checks
 * HasValidDimensions first and throws InvalidProfileDimensionException when that fails.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<BentW>))]
public sealed partial class BentW : Profile
{
    #region Properties

    /// <summary>
    /// Gets the profile category.
    /// </summary>
    public override ProfileCategory? Category => ProfileCategory.WBentProfile;

    /// <summary>
    /// Stored under BentW3, not under a height key. Assigning 0 while the key is unset returns
    /// early because the getter already reports 0, so nothing is added.
    /// </summary>
    public double WebHeight
    {
        get => TryGetDim(DimensionIndex.BentW3, 0);
        set
        {
            if (value == WebHeight)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentW3))
            {
                dimensions[DimensionIndex.BentW3] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentW3, value);
            }
        }
    }

    /// <summary>
    /// Reads and writes BentH, so this width lives under the key named for a height.
    /// </summary>
    public double TopFlangeWidth
    {
        get => TryGetDim(DimensionIndex.BentH, 0);
        set
        {
            if (value == TopFlangeWidth)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentH))
            {
                dimensions[DimensionIndex.BentH] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentH, value);
            }
        }
    }

    public double BottomFlangeWidth
    {
        get => TryGetDim(DimensionIndex.BentW2, 0);
        set
        {
            if (value == BottomFlangeWidth)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentW2))
            {
                dimensions[DimensionIndex.BentW2] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentW2, value);
            }
        }
    }

    /// <summary>
    /// Assigning 0 while BentW1 is unset leaves the key absent, so GetWebThickness keeps returning
    /// null even after that assignment.
    /// </summary>
    public double Thickness
    {
        get => TryGetDim(DimensionIndex.BentW1, 0);
        set
        {
            if (value == Thickness)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentW1))
            {
                dimensions[DimensionIndex.BentW1] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentW1, value);
            }
        }
    }

    public double TopWebRadius
    {
        get => TryGetDim(DimensionIndex.BentR2, 0);
        set
        {
            if (value == TopWebRadius)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentR2))
            {
                dimensions[DimensionIndex.BentR2] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentR2, value);
            }
        }
    }

    public double BottomWebRadius
    {
        get => TryGetDim(DimensionIndex.BentR1, 0);
        set
        {
            if (value == BottomWebRadius)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentR1))
            {
                dimensions[DimensionIndex.BentR1] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentR1, value);
            }
        }
    }

    /// <summary>
    /// Kept as given under BentW1Ang; like the other setters, a value equal to the current one is
    /// not written.
    /// </summary>
    public double BottomFlangeAngle
    {
        get => TryGetDim(DimensionIndex.BentW1Ang, 0);
        set
        {
            if (value == BottomFlangeAngle)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentW1Ang))
            {
                dimensions[DimensionIndex.BentW1Ang] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentW1Ang, value);
            }
        }
    }

    #endregion

    #region Constructors

    public BentW() : this(string.Empty)
    {
    }

    /// <summary>
    /// Used by Clone; all copying is left to the base constructor.
    /// </summary>
    public BentW(BentW clone) : base(clone)
    {
    }

    #endregion

    #region Abstract methods

    public override object Clone() => new BentW(this);

    public override double? GetTopFlangeWidth() => null;

    public override double? GetBottomFlangeWidth() => null;

    /// <summary>
    /// Returns the value stored under BentW1, which Thickness also reads and writes. It is
    /// null when that key was never set, and includeRadius has no effect.
    /// </summary>
    public override double? GetWebThickness(bool includeRadius = false) =>
        TryGetDim(DimensionIndex.BentW1);

    public override double? GetTopFlangeThickness(bool includeRadius = false) => null;

    public override double? GetBottomFlangeThickness(bool includeRadius = false) => null;

    public override double? GetMinFlangeThickness(bool includeRadius = false) => null;

    public override double? GetMaxFlangeThickness(bool includeRadius = false) => null;

    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
    {
        // Invalid dimensions are reported through InvalidProfileDimensionException before anything
        // else in this method is attempted.
        if (!HasValidDimensions())
            throw new InvalidProfileDimensionException();

        throw new NotImplementedException();
    }
    #endregion
}
