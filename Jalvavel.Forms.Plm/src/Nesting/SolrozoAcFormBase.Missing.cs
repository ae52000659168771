// The CAM form base of another version that the plate nesting manager's print tests its form against, to tell the
// form which manager called it, written from that caller: only the CallerForm it sets. No form of this tree is one (an
// interface, so that the test on FormPlateNesting compiles; chosen), so the print goes on without it.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal interface SolrozoAcFormBase<TForm>
    {
        object CallerForm { get; set; }
    }
}
