/*
 * Declares an empty class whose constructor does nothing.
 */
namespace ZalneBex.Default.SqlData;

public class AssemblyRef
{
    public AssemblyRef()
    {

    }
}
