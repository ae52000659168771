namespace Jalvavel.Graphics
{
    /// <summary>
    /// The trailing comma after Bench is allowed and changes no values.
    /// </summary>
    public enum ObjectType
    {
        Unknown = 0,
        Part = 1,
        ProfileItem = 2,
        ProjectPreview = 3,
        BarNesting = 4,
        PlateNesting = 5,
        NestingStock = 6,
        NestingPart = 7,
        NestingRemain = 8,
        Bench = 9,
    }
}
