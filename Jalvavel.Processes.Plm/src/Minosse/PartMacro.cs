/*
 * Pairs a part name with a macro name and tracks the macro's process. The process passed to the
 * constructor is kept as the original and also starts as the current process, which
 * SetMacroProcess can replace at any time. Equality, through Equals and ==, depends only on the
 * trimmed part and macro names, never on either process.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    using System;
    using Jalvavel.Fnc.BarBlock;

    public class PartMacro
    {
        string m_name;
        string m_partName;
        string m_macroName;
        ProcessType m_originalMacroProcess;
        ProcessType m_macroProcess;

        public string PartName
        {
            get { return m_partName; }
        }

        public string MacroName
        {
            get { return m_macroName; }
        }

        public ProcessType OriginalMacroProcess
        {
            get { return m_originalMacroProcess; }
        }

        public ProcessType MacroProcess
        {
            get { return m_macroProcess; }
        }

        public PartMacro(string partName, string macroName, ProcessType originalMacroProcess)
        {
            if (string.IsNullOrWhiteSpace(m_name) == true)
                m_name = string.Empty;
            // Empty or whitespace-only names throw ArgumentNullException too, not only null ones.
            if (string.IsNullOrWhiteSpace(partName) == true)
                throw new ArgumentNullException("Il parametro partName non valido");
            if (string.IsNullOrWhiteSpace(macroName) == true)
                throw new ArgumentNullException("Il parametro macroName non valido");

            m_name = m_name.Trim();
            // Names are trimmed, so " A " and "A" give equal instances.
            m_partName = partName.Trim();
            m_macroName = macroName.Trim();
            m_originalMacroProcess = originalMacroProcess;
            // The current process starts out equal to the original one, and only the current one
            // can change later.
            m_macroProcess = originalMacroProcess;
        }

        /// <summary>
        /// Imposta il processo della macro
        /// </summary>
        /// <param name="macroProcess">Processo della macro</param>
        public void SetMacroProcess(ProcessType macroProcess)
        {
            // No state or ownership checks: it can be called any number of times, and
            // OriginalMacroProcess keeps the constructor value.
            m_macroProcess = macroProcess;
        }

        #region Funzioni common

        public override int GetHashCode()
        {
            // The same value for every instance, which stays consistent with Equals.
            return 0;
        }

        public override string ToString()
        {
            return string.Format("Gruppo {0}, Particolare {1}, Macro {2}", m_name, m_partName, m_macroName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            PartMacro part2 = obj as PartMacro;
            if ((object)part2 == null) return false;
            // Both processes are left out, so the same part and macro with different processes
            // still compare equal.
            return part2.PartName == this.PartName && part2.MacroName == this.MacroName;
        }

        public static bool operator ==(PartMacro obj1, PartMacro obj2)
        {
            if ((object)obj1 == null && (object)obj2 == null) return true;
            if (!((object)obj1 == null) && (object)obj2 == null) return false;
            if ((object)obj1 == null && !((object)obj2 == null)) return false;
            // After both null cases are settled, obj1 is known to be non-null, so Equals can be
            // called on it.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(PartMacro obj1, PartMacro obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }


}
