/*
 * Managed form exposing a read-only ReloadTrad flag for callers to check.
 */
using ElnoRa;

namespace Jalvavel.Forms.Data
{
    public interface IFormSuportReloadTrad : ManagedForm
    {
        bool ReloadTrad { get; }
    }
}
