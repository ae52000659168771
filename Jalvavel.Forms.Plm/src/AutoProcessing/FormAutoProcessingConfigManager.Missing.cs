// A member of FormAutoProcessingConfigManager that no piece holds (a member of the version it came from): the name
// the screen's lock is taken under.
namespace Jalvavel.Forms.Plm.AutoProcessing
{
    public sealed partial class FormAutoProcessingConfigManager
    {
        /// <summary>The lock's name, taken from the screen's form type as the member's name says.</summary>
        private string FromFormType
        {
            get { return typeof(FormAutoProcessingConfig).Name; }
        }
    }
}
