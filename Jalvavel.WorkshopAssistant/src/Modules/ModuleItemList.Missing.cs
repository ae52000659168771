// The expander image and key holders that the current-jobs list's job row (EmployeeJob.Expand) reads under these names; written from that caller.
using System;
using System.Drawing;

namespace Jalvavel.WorkshopAssistant.Modules
{
    /// <summary>
    /// EmployeeJob shows UnloadResource.Image on an expanded job and toggles on the keys UnloadResource.Expand and
    /// InputFeedback.Expand. Nothing shows the images or keys these names stand for, so each read throws.
    /// </summary>
    public partial class ModuleItemList
    {
        public static class UnloadResource
        {
            public static Image Image => throw new NotImplementedException("ModuleItemList.UnloadResource.Image: no piece shows the expander image it stands for.");
            public static string Expand => throw new NotImplementedException("ModuleItemList.UnloadResource.Expand: no piece shows the expander key it stands for.");
        }

        public static class InputFeedback
        {
            public static string Expand => throw new NotImplementedException("ModuleItemList.InputFeedback.Expand: no piece shows the expander key it stands for.");
        }
    }
}
