using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace ValvoNia.UI
{
    /// <summary>
    /// Предоставляет функции для записи логов.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Добавить в лог, что кнопка была нажата.
        /// </summary>
        /// <param name="button">Кнопка.</param>
        public static void WriteLogClickButton(ButtonX button)
        {
            // Logs the control Name, not its visible text, so renaming a button in the designer
            // changes the log entries.
            Base.Log.WriteLog(LogEventType.ActionUser, string.Format("Была нажата кнопка \"{0}\"", button.Name), string.Empty, string.Empty);
        }

        /// <summary>
        /// Добавить в лог, что кнопка была нажата.
        /// </summary>
        /// <param name="button">Кнопка.</param>
        public static void WriteLogClickButton(ButtonItem button)
        {
            // Same message format as the ButtonX overload, so both button kinds read alike in the
            // log.
            Base.Log.WriteLog(LogEventType.ActionUser, string.Format("Была нажата кнопка \"{0}\"", button.Name), string.Empty, string.Empty);
        }
    }
}
