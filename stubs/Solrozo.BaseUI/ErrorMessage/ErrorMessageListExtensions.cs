// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.BaseUI.ErrorMessage
{
    /// <summary>How the stand-ins report a message of their own in an engine message list.</summary>
    public static class ErrorMessageListExtensions
    {
        public static void Add(this IErrorMessageList list, string message) => list.Add(new TextMessage(message));

        private sealed class TextMessage : IErrorMessage
        {
            public TextMessage(string message) { Message = message; }
            public string Message { get; }
            public override string ToString() => Message;
        }
    }
}
