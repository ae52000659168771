namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Bloc de lignes compris entre deux lignes de marque ('|' pour l'entête).
    /// </summary>
    public interface IMultiLineBlock
    {
        void Read(string[] lineList);
    }
}
