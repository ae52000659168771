using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Represents a cold formed profile BoxGirder
/// </summary>
[JsonConverter(typeof(Cam3DItemJsonConverter<BoxGirder>))]
public sealed partial class BoxGirder : Profile
{
	/// <inheritdoc cref="Profile.Category"/>
	public override ProfileCategory? Category => ProfileCategory.Unknown;


	/// <summary>
	/// Height of the profile
	/// </summary>
	public double Height
	{
		// A missing height reads as 0.0, which HasValidDimensions rejects.
		get => TryGetDim(ProfileDimensions.Height, 0.0);
		set
		{
			if (value == Height)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.Height))
			{
				dimensions[ProfileDimensions.Height] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.Height, value);
			}
		}
	}

	/// <summary>
	/// Width of the bottom gap between web and the outer flange line
	/// </summary>
	public double WebBottomGap
	{
		// Stored under BottomWebGap, while the property is named WebBottomGap.
		get => TryGetDim(ProfileDimensions.BottomWebGap, 0.0);
		set
		{
			if (value == WebBottomGap)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.BottomWebGap))
			{
				dimensions[ProfileDimensions.BottomWebGap] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.BottomWebGap, value);
			}
		}
	}


	/// <summary>
	/// Width of the top gap between web and the outer flange line
	/// </summary>
	public double WebTopGap
	{
		get => TryGetDim(ProfileDimensions.TopWebGap, 0.0);
		set
		{
			if (value == WebTopGap)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.TopWebGap))
			{
				dimensions[ProfileDimensions.TopWebGap] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.TopWebGap, value);
			}
		}
	}

	/// <summary>
	/// Width of the top flange
	/// </summary>
	public double TopFlangeWidth
	{
		get => TryGetDim(ProfileDimensions.TopFlangeWidth, 0.0);
		set
		{
			if (value == TopFlangeWidth)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.TopFlangeWidth))
			{
				dimensions[ProfileDimensions.TopFlangeWidth] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.TopFlangeWidth, value);
			}
		}
	}

	/// <summary>
	/// Width of the bottom flange
	/// </summary>
	public double BottomFlangeWidth
	{
		get => TryGetDim(ProfileDimensions.BottomFlangeWidth, 0.0);
		set
		{
			if (value == BottomFlangeWidth)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.BottomFlangeWidth))
			{
				dimensions[ProfileDimensions.BottomFlangeWidth] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.BottomFlangeWidth, value);
			}
		}
	}

	/// <summary>
	/// Thickness of the web plate
	/// </summary>
	public double WebThickness
	{
		get => TryGetDim(ProfileDimensions.WebThickness, 0.0);
		set
		{
			if (value == WebThickness)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.WebThickness))
			{
				dimensions[ProfileDimensions.WebThickness] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.WebThickness, value);
			}
		}
	}

	/// <summary>
	/// Thickness of the top flange plate
	/// </summary>
	public double TopFlangeThickness
	{
		get => TryGetDim(ProfileDimensions.TopFlangeThickness, 0.0);
		set
		{
			if (value == TopFlangeThickness)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.TopFlangeThickness))
			{
				dimensions[ProfileDimensions.TopFlangeThickness] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.TopFlangeThickness, value);
			}
		}
	}

	/// <summary>
	/// Thickness of the bottom flange plate
	/// </summary>
	public double BottomFlangeThickness
	{
		get => TryGetDim(ProfileDimensions.BottomFlangeThickness, 0.0);
		set
		{
			if (value == BottomFlangeThickness)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.BottomFlangeThickness))
			{
				dimensions[ProfileDimensions.BottomFlangeThickness] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.BottomFlangeThickness, value);
			}
		}
	}

	/// <inheritdoc />
	public BoxGirder()
		: this(string.Empty)
	{
	}

	/// <inheritdoc />
	public BoxGirder(BoxGirder clone) : base(clone)
	{
	}

	/// <inheritdoc />
	public override object Clone() => new BoxGirder(this);

	/// <inheritdoc />
	public override bool HasValidDimensions()
	{
		// Every size must be strictly positive; a dimension left unset reads as 0.0 and makes the
		// profile invalid.
		if (Height <= 0.0)
		{
			return false;
		}

		if (TopFlangeWidth <= 0.0)
		{
			return false;
		}

		if (BottomFlangeWidth <= 0.0)
		{
			return false;
		}

		if (WebThickness <= 0.0)
		{
			return false;
		}

		if (TopFlangeThickness <= 0.0)
		{
			return false;
		}

		if (BottomFlangeThickness <= 0.0)
		{
			return false;
		}

		// Each gap must be wider than two web thicknesses and narrower than its flange; with a 10
		// web, a top gap of 20 fails and 21 passes, provided TopFlangeWidth is above 21.
		if (WebTopGap <= 2.0 * WebThickness)
		{
			return false;
		}

		if (WebTopGap >= TopFlangeWidth)
		{
			return false;
		}

		if (WebBottomGap <= 2.0 * WebThickness)
		{
			return false;
		}

		return WebBottomGap < BottomFlangeWidth;
	}

	/// <inheritdoc />
	public override double? GetHeight() => TryGetDim(ProfileDimensions.Height);

	/// <inheritdoc />
	public override double? GetWidth() =>
		GetTopFlangeWidth() is not null && GetBottomFlangeWidth() is not null
			? Math.Max(GetTopFlangeWidth() ?? 0, GetBottomFlangeWidth() ?? 0)
			: GetTopFlangeWidth() ?? GetBottomFlangeWidth() ?? null;

	/// <summary>
	/// Get Width of the top flange
	/// </summary>
	/// <returns>Width or <value>null</value></returns>
	public override double? GetTopFlangeWidth() => TryGetDim(ProfileDimensions.TopFlangeWidth);

	/// <summary>
	/// Get Width of the bottom flange
	/// </summary>
	/// <returns>Width or <value>null</value></returns>
	public override double? GetBottomFlangeWidth() => TryGetDim(ProfileDimensions.BottomFlangeWidth);

	/// <summary>
	/// Returns the thickness of the web plate
	/// </summary>
	/// <returns>thickness or <value>null</value> if there is no thickness for the web plate</returns>
	public override double? GetWebThickness(bool includeRadius = false) => TryGetDim(ProfileDimensions.WebThickness);

	/// <summary>
	/// Returns the thickness of the top flange plate
	/// </summary>
	/// <returns>thickness or <value>null</value> if there is no thickness for the top flange plate</returns>
	public override double? GetTopFlangeThickness(bool includeRadius = false) =>
		TryGetDim(ProfileDimensions.TopFlangeThickness);

	/// <summary>
	/// Get the Thickness of the bottom flange plate
	/// </summary>
	/// <returns>Thickness or <value>null</value> if there is no thickness for the bottom flange plate</returns>
	public override double? GetBottomFlangeThickness(bool includeRadius = false) =>
		TryGetDim(ProfileDimensions.BottomFlangeThickness);

	/// <inheritdoc />
	public override double? GetMinFlangeThickness(bool includeRadius = false) => Math.Min(
		GetTopFlangeThickness(includeRadius) ?? 0.0,
		GetBottomFlangeThickness(includeRadius) ?? 0.0);

	/// <summary>
	/// Get the max thickness between top and bottom flange plate
	/// </summary>
	/// <returns>Thickness or <value>null</value> if there is no flange thickness</returns>
	public override double? GetMaxFlangeThickness(bool includeRadius = false) => Math.Max(
		GetTopFlangeThickness(includeRadius) ?? 0.0,
		GetBottomFlangeThickness(includeRadius) ?? 0.0);
}
