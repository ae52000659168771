namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IActcutApplication : IActcutBaseApplication
    {

    }
}
