// IManagedForm is in no part: Jalvavel.Forms.Data's FormStandardManager (143) tells its form through it that loading is
// complete when no ribbon shows the messaging. Written with the one member it calls.
namespace ElnoRa
{
    public interface IManagedForm
    {
        void OnLoadComplete();
    }
}
