/*
 * Interface whose one member, UpdateState, takes no arguments and returns nothing.
 */
namespace ElnoRa.Data.Alridex.NestbarChecking
{ 
    public interface IErrorList
    {  
        void UpdateState();
    }
}
