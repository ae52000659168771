using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.AutoProcessing;

namespace Jalvavel.Processes.Plm.PartAction
{
    // Written here: the type did not come with the commit. The outcome of a part action (PartActionBase.Process), built
    // as its assembly twin AssemblyActionResult: the not-updated, updated and treated part ids; the automatic processing
    // (AutoProcessingProcess) reads it as an IAutoActionResult.
    public class PartActionResult : IAutoActionResult
    {
        public bool DisplayNotUpdatedPart { get; }
        public IReadOnlyCollection<int> NotUpdatedParts { get; }
        public IReadOnlyCollection<int> ProcessedParts { get; }
        public IReadOnlyCollection<int> AllParts { get; }

        public int NbTotal => AllParts?.Count ?? 0;
        public int NbProcessed => ProcessedParts?.Count ?? 0;

        public PartActionResult(bool displayNotUpdatedPart, IEnumerable<int> partNotUpdated, IEnumerable<int> processedPartIds = null, IEnumerable<int> allPartIds = null)
        {
            DisplayNotUpdatedPart = displayNotUpdatedPart;
            NotUpdatedParts = partNotUpdated.ToList().AsReadOnly();
            ProcessedParts = processedPartIds?.ToList().AsReadOnly();
            AllParts = allPartIds?.ToList().AsReadOnly();
        }

        /// <summary>
        /// The not-updated parts by name: on one line for the title, one a line for the subtitle.
        /// </summary>
        public (string Title, string SubTitle) GetMessage()
        {
            string title = string.Empty;
            string subTitle = string.Empty;
            if (NotUpdatedParts.Count > 0)
            {
                title = string.Format("{0} :", Traduction.TradWord("Part"));
                subTitle = Traduction.TradWord("Part") + " :" + System.Environment.NewLine;
                foreach (DataRow row in Part_Factory.GetBasicInfoByIdList(NotUpdatedParts).Rows)
                {
                    string texte = row["PART_NAME"].ToString().Trim();
                    title = title + "• " + texte;
                    subTitle = subTitle + texte + System.Environment.NewLine;
                }
            }
            return (title, subTitle);
        }
    }
}
