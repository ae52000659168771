/*
 * Lists the unit categories a double-valued parameter can carry, each with a Description attribute
 * giving a readable label and unit. Members have no explicit values, so their integers follow
 * declaration order from zero, and reordering or inserting members changes them.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;

public enum ParameterDoubleTypeDto
{
    /// <summary>
    /// Other is the first member, so it is this enum's default value.
    /// </summary>
    [Description("Other (No unit)")]
    Other,

    [Description("Distance (mm)")]
    DistanceMm,

    [Description("Distance (Km)")]
    DistanceKm,

    [Description("Weight (Kg)")]
    WeightKg,

    [Description("Weight (Ton)")]
    WeightTon,

    [Description("Area (m²)")]
    Area,

    [Description("Linear weight (Kg/m)")]
    LinearWeight,

    [Description("Linear area (m²/m)")]
    LinearArea,

    [Description("Section (mm²)")]
    Section,

    [Description("Volume (m³)")]
    Volume,

    [Description("Time (s)")]
    TimeSecond,

    [Description("Time (min)")]
    TimeMinute,

    [Description("Time (h)")]
    TimeHour,

    [Description("Time (day)")]
    TimeDay,
    /// <summary>
    /// Unitary and Other both describe unitless values but remain separate members.
    /// </summary>
    [Description("Unitary (No unit)")]
    Unitary,

    [Description("Weight per unit area (No unit)")]
    WeightPerUnitArea,

    [Description("Speed (mm/min)")]
    Speed,

    [Description("Cut speed (cm²/min)")]
    CutSpeed,

    [Description("Angle (°)")]
    AngleDegree,

    [Description("Production capacity (Ton/Hour)")]
    ProductionCapacity,

    [Description("Percentage (%)")]
    Percentage
}
