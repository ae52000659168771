/*
 * Defines a contract exposing one untyped Field1 property that can be read and written.
 */
namespace ElnoRa.Data
{
    public interface ILockField
    {

        object Field1 { get; set; }
    }

}
