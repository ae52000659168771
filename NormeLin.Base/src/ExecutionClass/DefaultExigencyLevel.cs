/*
 * Lists default exigency levels Exc1 to Exc4, each valued to match its number.
 */
namespace NormeLin.Base.ExecutionClass
{
    public enum DefaultExigencyLevel
    {
        Exc1 = 1,
        Exc2 = 2,  
        Exc3 = 3,
        Exc4 = 4, 
    }
}
