// The call form FormStandardManager.Action_Delete's ShowMessageCreation uses (Display() with no arguments), joined to the declared Display:
// no message type, group, conversation, text or contents, as DisplayFromCopy opens a dialog with no source.
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    public partial class FormMessageCreationManager
    {
        public void Display()
        {
            this.Display(-1, -1, -1, null, null);
        }
    }
}
