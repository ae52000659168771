/*
 * Holds the outcome of an assembly action as read-only lists of assembly ids and turns the ids
 * that were not updated into display text. The constructor copies the given sequences into lists,
 * leaves the processed and full lists null when they are omitted, and records whether both were
 * supplied. GetMessage looks up rows for the not-updated ids in one call and builds a one-line
 * title and a multi-line subtitle from them.
 */
using ValvoNia.Base;
using NormeLin.Plm.Assembly;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.AssemblyAction
{
    public class AssemblyActionResult
    {
        private IReadOnlyCollection<int> notUpdatedAssemblies;
        public IReadOnlyCollection<int> NotUpdatedAssemblies
        {
            get
            {
                return this.notUpdatedAssemblies;
            }
        }
        private IReadOnlyCollection<int> processedAssemblies;
        private IReadOnlyCollection<int> allAssemblies;
        private bool extendedDataAvailable;
        private bool displayNotUpdatedAssembly;
        public bool DisplayNotUpdatedAssembly
        {
            get
            {
                return this.displayNotUpdatedAssembly;
            }
        }
        public IReadOnlyCollection<int> ProcessedAssemblies
        {
            get
            {
                return this.processedAssemblies;
            }
        }
        public IReadOnlyCollection<int> AllAssemblies
        {
            get
            {
                return this.allAssemblies;
            }
        }
        public bool ExtendedDataAvailable
        {
            get
            {
                return this.extendedDataAvailable;
            }
        }
        /// <summary>
        /// assemblyNotUpdated is required, because calling ToList on a null sequence throws
        /// ArgumentNullException.
        /// </summary>
        public AssemblyActionResult(bool displayNotUpdatedAssembly, IEnumerable<int> assemblyNotUpdated, IEnumerable<int> processedAssemblyIds = null, IEnumerable<int> allAssemblyIds = null)
        {
            this.displayNotUpdatedAssembly = displayNotUpdatedAssembly;
            {
               this.notUpdatedAssemblies = assemblyNotUpdated.ToList().AsReadOnly();
            }
            {
               this.processedAssemblies = processedAssemblyIds?.ToList().AsReadOnly();
            }
            {
               this.allAssemblies = allAssemblyIds?.ToList().AsReadOnly();
            }
            {
               // True only when both optional lists were passed; for example, passing processed
               // ids but not all ids gives false.
               this.extendedDataAvailable = (this.processedAssemblies != null && this.allAssemblies != null);
            }
        }
        public (string Title, string SubTitle) GetMessage()
        {
            string title = string.Empty;
            string subTitle = string.Empty;
            // With no not-updated ids, both strings stay empty and no lookup is made.
            if (NotUpdatedAssemblies.Count > 0)
            {
                title = string.Format("{0} :", Traduction.TradWord("Assembly"));
                subTitle = Traduction.TradWord("Assembly") + " [%] :" + System.Environment.NewLine;
                foreach (DataRow row in Assembly_Factory.GetBasicInfoByIdList(NotUpdatedAssemblies).Rows)
                {
                    // Each entry is column 3 followed by column 5 in brackets, both trimmed; for
                    // example, "A1 " and "2" give "A1 [2]". The title joins entries on one line
                    // after bullets, while the subtitle puts each entry on its own line.
                    string texte = $"{row[3].ToString().Trim()} [{row[5].ToString().Trim()}]";
                    title = title + "• " + texte + "";
                    subTitle = subTitle + texte + System.Environment.NewLine;
                }
            }
            return (title, subTitle);
        }
    }
}
