using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal partial class TvMef : SpUserControl, SOLVEVANReadOnly
    {
    }
}
