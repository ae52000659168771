/*
 * Read-only ReloadParameters flag; unlike its sibling interfaces, not tied to ManagedForm.
 */
namespace Jalvavel.Forms.Data
{
    public interface IFormSuportReloadParameters
    {
        bool ReloadParameters { get; }
    }
}
