// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Solrozo.BaseUI.ErrorMessage
{
    /// <summary>The messages an engine operation reports.</summary>
    public interface IErrorMessageList : IList<IErrorMessage>
    {
    }
}
