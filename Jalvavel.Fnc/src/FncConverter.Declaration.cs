namespace Jalvavel.Fnc
{
    public static partial class FncConverter
    {
    }
}
