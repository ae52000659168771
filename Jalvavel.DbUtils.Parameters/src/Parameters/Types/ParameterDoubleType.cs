/*
 * Tags what a double parameter measures. Other is -1 and each remaining member has an explicit
 * number from 0 to 19, so stored numbers stay fixed if members are reordered.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public enum ParameterDoubleType {
  Other = -1,
  DistanceMm = 0,

  WeightKg = 1,

  Area = 2,

  LinearWeight = 3,

  LinearArea = 4,

  Section = 5,

  Volume = 6,

  TimeSecond = 7,

  Unitary = 8,

  WeightPerUnitArea = 9,

  Speed = 10,

  CutSpeed = 11,

  DistanceKm = 12,

  AngleDegree = 13,
  ProductionCapacity = 14,

  WeightTon = 15,
  TimeHour = 16,

  TimeDay = 17,
  Percentage = 18,
  TimeMinute = 19
}
