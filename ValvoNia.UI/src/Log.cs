using System;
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
        /// Writes to the application log (ValvoNia.Base.Log), under the names the controls of this part use.
        /// </summary>
        public static void WriteLog(LogEventType eventType = LogEventType.None, string text = "", string callingClass = "", string value = "")
        {
            Base.Log.WriteLog(eventType, text, callingClass, value);
        }

        public static void WriteLog(Exception ex, string message = "", string moduleName = "", bool compact = false)
        {
            Base.Log.WriteLog(ex, message, moduleName, compact);
        }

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
