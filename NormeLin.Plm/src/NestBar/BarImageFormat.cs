/*
 * Image formats for a bar: None 0 (the default) or Stl 1.
 */
namespace NormeLin.Plm.NestBar
{
    public enum BarImageFormat
    {
        None = 0,
        Stl = 1,
    }
}
