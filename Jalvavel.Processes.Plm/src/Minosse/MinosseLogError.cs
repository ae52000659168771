/*
 * Holds one error entry tied to a log message: its code, message lines, source line, and
 * optionally the process, macro name and line index. All values are fixed by the internal
 * constructor and only read afterwards. ToString builds the readable text by wrapping the code and
 * message in a process prefix and then a macro prefix, and ContainError scans a sequence of
 * entries for a given code.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    using System;
    using System.Collections.Generic;
    using Jalvavel.Fnc.BarBlock;
    public class MinosseLogError
    {
        MinosseLogMessage m_logMessage;
        string m_line;
        ProcessType? m_process;
        int m_code;
        string[] m_message;
        string m_macroName;
        /// <summary>
        /// -1 means no line index; ToString then leaves out the "nr." part.
        /// </summary>
        int m_lineIndex = -1;

        /// <summary>
        /// Restituisce il messaggio 
        /// </summary>
        public MinosseLogMessage LogMessage
        {
            get { return m_logMessage; }
        }

        /// <summary>
        /// Restituisce la linea 
        /// </summary>
        public string Line
        {
            get { return m_line; }
        }

        /// <summary>
        /// Restituisce il codice 
        /// </summary>
        public int Code
        {
            get { return m_code; }
        }

        /// <summary>
        /// Restituisce il messaggio 
        /// </summary>
        public string Message
        {
            get
            {
                string msg = "";

                // Joins the lines with "\n", adding a separator only once text has been collected,
                // so {"a","b"} gives "a\nb" and {"","b"} gives "b".
                for (int i = 0; i < m_message.Length; i++)
                {
                    if (msg != "") msg += "\n";
                    msg += m_message[i];
                }
                return msg;
            }
        }


        /// <summary>
        /// Restituisce il nome macro
        /// </summary>
        public string MacroName
        {
            get { return m_macroName; }
        }

        /// <summary>
        /// Restituisce l'indice di linea 
        /// </summary>
        public int LineIndex
        {
            get { return m_lineIndex; }
        }


        internal MinosseLogError(MinosseLogMessage logMessage, string line, int code, string[] message, ProcessType? process = null, string macroName = null, int lineIndex = -1)
        {
            // Only logMessage is checked; every other argument may be null or left at its default.
            if (logMessage == null)
                throw new ArgumentNullException("Il parametro logMessage non valido");
            m_logMessage = logMessage;
            m_process = process;
            m_line = line;
            m_code = code;
            m_message = message;
            m_macroName = macroName;
            m_lineIndex = lineIndex;
        }

        /// <summary>
        /// Restituisce il messaggio in forma leggibile, indica il processo se presente
        /// </summary>
        /// <returns>messaggio in forma leggibile</returns>
        public override string ToString()
        {
            string msgOut = string.Format("{0},{1}", m_code, Message);
            // The prefixes nest: code 5, message "x", process Fanuc, macro "M1" and line index 3
            // give "Err macro [M1] nr. 3 err code Err process Fanuc code 5,x".
            if (m_process != null)
            {
                string funcName = string.Empty;
                // Any process other than Fanuc or Sinumerik leaves funcName empty, so the text
                // reads "Err process  code ...".
                switch (m_process.Value)
                {
                    case ProcessType.Fanuc: funcName = "Fanuc"; break;
                    case ProcessType.Sinumerik: funcName = "Sinumerik"; break;
                }
                msgOut = string.Format("Err process {0} code {1}", funcName, msgOut);
            }
            if (m_macroName != null)
            {
                if (m_lineIndex != -1)
                    msgOut = string.Format("Err macro [{0}] nr. {1} err code {2}", m_macroName, m_lineIndex, msgOut);
                else
                    msgOut = string.Format("Err macro [{0}] err code {1}", m_macroName, msgOut);
            }
            return msgOut;
        }

        /// <summary>
        /// Linear scan that stops at the first matching code; an empty sequence returns false, and
        /// a null sequence throws when foreach starts.
        /// </summary>
        public static bool ContainError(IEnumerable<MinosseLogError> errors, int code)
        {
            foreach (var err in errors)
            {
                if (err.Code == code)
                    return true;
            }
            return false;
        }

    }
}
