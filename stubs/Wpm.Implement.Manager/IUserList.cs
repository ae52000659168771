// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Wpm.Implement.Manager
{
    /// <summary>The model's users, as the 4.0.2 wrapper (135) reads them: filled from the model, then enumerated.</summary>
    public interface IUserList : IEnumerable<IUser>
    {
        void Fill();
    }
}
