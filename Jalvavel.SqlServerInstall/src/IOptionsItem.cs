namespace Jalvavel.SqlServerInstall
{
    /// <summary>
    /// An entry of an options list, which stands for its value.
    /// </summary>
    public interface IOptionsItem<T>
    {
        T Value { get; }
    }
}
