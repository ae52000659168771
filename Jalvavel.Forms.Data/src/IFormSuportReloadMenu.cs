/*
 * Managed form exposing a read-only ReloadMenu flag for callers to check.
 */
using ElnoRa;

namespace Jalvavel.Forms.Data
{
    public interface IFormSuportReloadMenu : ManagedForm
    {
        bool ReloadMenu { get; }
    }
}
