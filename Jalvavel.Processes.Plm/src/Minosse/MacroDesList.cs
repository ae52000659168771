using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Jalvavel.Fnc.BarBlock;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Lista macro
    /// </summary>
    public class MacroDesList : KeyedCollection<string, MacroDes>
    {
        // tiene traccia dei nomi originali
        Dictionary<string, MacroDes> m_originNameDes = new Dictionary<string, MacroDes>();

        /// <summary>
        /// Legge l'elemento dalla key
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="originName">se true specifica il name origine, se false specifica il nuovo nome macro</param>
        /// <returns>Macro</returns>
        public MacroDes this[string key, bool originName]
        {
            get
            {
                // When false, the lookup uses the current MacroName; when true, it uses
                // OriginMacroName. A missing key throws KeyNotFoundException either way.
                if (originName == false) return base[key];
                return m_originNameDes[key];
            }
        }

        /// <summary>
        /// Restituisce true se contiene
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="originName">se true specifica il name origine, se false specifica il nuovo nome macro</param>
        /// <returns>Macro</returns>
        public bool Contains(string key, bool originName)
        {
            // This follows the same key rule as the two-key indexer.
            if (originName == false) return base.Contains(key);
            return m_originNameDes.ContainsKey(key);
        }

        /// <summary>
        /// The base insert runs first, so a duplicate MacroName throws before the origin map is
        /// touched. A duplicate OriginMacroName throws after the item is taken out of the base list again.
        /// </summary>
        protected override void InsertItem(int index, MacroDes item)
        {
            base.InsertItem(index, item);
            try
            {
                m_originNameDes.Add(item.OriginMacroName, item);
            }
            catch
            {
                base.RemoveItem(index);
                throw;
            }
        }

        protected override void RemoveItem(int index)
        {
            // Read the item before the base removal, because afterwards this index refers to a
            // different item.
            m_originNameDes.Remove(this[index].OriginMacroName);
            base.RemoveItem(index);
        }

        /// <summary>
        /// The key is MacroName, which has no setter, so an item's key never changes while it is in
        /// the list.
        /// </summary>
        protected override string GetKeyForItem(MacroDes item)
        {
            if ((object)item == null)
                throw new ArgumentNullException(nameof(item));
            return item.MacroName;
        }


    }

    /// <summary>
    /// Descrittore macro
    /// </summary>
    public class MacroDes
    {
         string m_originMacroName;
        string m_macroName;
        ProcessType m_originalMacroProcess;
        ProcessType m_macroProcess;
        MacroDesState m_state;
        bool m_forcedByUser;

        /// <summary>
        /// Restituisce true se  forzata 
        /// </summary>
        public bool ForcedByUser
        {
            get { return m_forcedByUser; }
        }

        /// <summary>
        /// Restituisce il name 
        /// </summary>
        public string MacroName
        {
            get { return m_macroName; }
        }

        /// <summary>
        /// Restituisce il name 
        /// </summary>
        public string OriginMacroName
        {
            get { return m_originMacroName; }
        }

        /// <summary>
        /// Restituisce il nome processo originale
        /// </summary>
        public ProcessType OriginalMacroProcess
        {
            get { return m_originalMacroProcess; }
        }

        /// <summary>
        /// Restituisce il nome processo
        /// </summary>
        public ProcessType MacroProcess
        {
            // An item validated with error reports its original process and ignores any process
            // set before validation.
            get
            {
                if (m_state == MacroDesState.ValidatedWithError)
                    return m_originalMacroProcess;
                return m_macroProcess;
            }
        }

        /// <summary>
        /// Restituisce true se ha validato 
        /// </summary>
        public bool Validated
        {
            // Any state other than NotValidated counts as validated. The constructor never sets
            // m_state, so it starts at the enum's default value.
            get { return m_state != MacroDesState.NotValidated; }
        }

        public MacroDes(string macroName, ProcessType originalMacroProcess, bool forcedByUser, string originMacroName)
        {
            if (string.IsNullOrWhiteSpace(macroName) == true)
                throw new ArgumentNullException("Il parametro non valido");

            m_macroName = macroName.Trim();
            // A null origin name falls back to the trimmed macro name, so " M10 " gives "M10" for
            // both. An empty origin name is only trimmed and gets no fallback.
            m_originMacroName = originMacroName == null ? m_macroName : originMacroName.Trim();
            m_originalMacroProcess = originalMacroProcess;
            m_macroProcess = originalMacroProcess;
            this.m_forcedByUser = forcedByUser;
        }

        /// <summary>
        /// Once the state differs from NotValidated, a second call throws. Passing NotValidated
        /// leaves the object open to another call.
        /// </summary>
        public void Validate(MacroDesState state)
        {
            if (m_state != MacroDesState.NotValidated)
                throw new InvalidOperationException("Macro già validata");
            m_state = state;
        }

        /// <summary>
        /// Imposta il processo della macro
        /// </summary>
        /// <param name="macroProcess">Processo della macro</param>
        public void SetMacroProcess(ProcessType macroProcess, bool overrideForcedValue = false )
        {
            // The process is locked after validation. A process forced by the user changes only
            // when overrideForcedValue is true.
            if (m_state != MacroDesState.NotValidated)
                throw new InvalidOperationException("Non puo impostare processo con macro già validata");
            if (m_forcedByUser == true && overrideForcedValue == false)
                throw new InvalidOperationException("Impostazione ignorata: processo impostato dall'utente");

            m_macroProcess = macroProcess;
        }

        #region Funzioni common

        /// <summary>
        /// Hash and Equals both use only MacroName, the same key that MacroDesList uses.
        /// </summary>
        public override int GetHashCode()
        {
            // visto che name dovrebbe essere univoco
            return this.MacroName.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Macro {0}", m_macroName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            MacroDes part2 = obj as MacroDes;
            if ((object)part2 == null) return false;
            return part2.MacroName == this.MacroName;
        }

        public static bool operator ==(MacroDes obj1, MacroDes obj2)
        {
            if ((object)obj1 == null && (object)obj2 == null) return true;
            if (!((object)obj1 == null) && (object)obj2 == null) return false;
            if ((object)obj1 == null && !((object)obj2 == null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(MacroDes obj1, MacroDes obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
