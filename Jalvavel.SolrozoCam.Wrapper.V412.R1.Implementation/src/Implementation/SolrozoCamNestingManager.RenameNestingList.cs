/*
 * Renames nestings for an Agi name and exports each nesting's result image. RenameNestingList
 * loads each nesting by id, sets its file name to the Agi name, gives it a numbered MET name not
 * already used by the Agi's nestings, and saves it before exporting. ExportPreviewNestingList
 * exports again under the MET name already stored on each nesting, without changing or saving
 * anything. Both pass through ExportMetResult, which writes the ResultInfo field to an
 * intermediate file, converts it with SvgToEmf and removes the intermediate file. The rest of the
 * class part raises the optimize and doc viewer events and builds the nesting custom field
 * definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using Actcut.NestingManager;
using System.IO;
using Jalvavel.Solrozo.Base.Interfaces;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using Wpm.Implement.Manager;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {

        #region ネストリストの名前変更

        /// <summary>
        /// 対象ネストのファイル名をAgi名に設定し
        /// 既存のネスト名と重複しないMET名を付けて保存する
        /// その後、結果画像をEMF形式で出力する
        /// </summary>
        /// <param name="idNestings">対象ネスト一覧</param>
        /// <param name="agiName">対象Agi名</param>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {

            // A null or empty id list returns at once, so no entity is touched and nothing is
            // exported. Count() enumerates the sequence once here, and the foreach below
            // enumerates it again.
            if ((idNestings != null) && (idNestings.Count() > 0))
            {
                // Existing names are read once, before the loop, from the DefaultValue of each
                // nesting returned for this Agi name. When that result is null, existingNames
                // stays null and the while loop below does no collision check.
                var existingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
                List<string> existingNames = (existingEntities == null) ? null : existingEntities.Select(item => item.DefaultValue).ToList();
                // One counter is shared by every nesting in this call, so each call to GetNumberedName can
                // advance it and names given earlier in the loop are not handed out again.
                int index = 1;

                // The int ids are widened to long for the GetEntity lookup.
                foreach (long idNesting in idNestings)
                {
                    // Each id is looked up in the nestings table through the current context's
                    // EntityManager. Ids with no matching entity are skipped, and the loop goes on
                    // with the next id.
                    var nestingEntity = SolrozoCamHelper
                        .ToContext(solrozoCamContext.Context)
                        .EntityManager
                        .GetEntity(idNesting, NestingsFields.ConstTableName);

                    if (nestingEntity != null)
                    {
                        // The file name is set to the Agi name on every found nesting, even when
                        // another nesting of the Agi already has that value.
                        nestingEntity.SetFieldValue(NestingsFields.NestingFileName, agiName);

                        // The first candidate uses the current value of the shared counter, so its
                        // number depends on how many names earlier nestings in this call used up.
                        string metName = GetNumberedName(agiName, ref index);

                        // Retries until the generated name is not already a nesting name for this
                        // Agi. This only ends if GetNumberedName moves index forward, and names assigned
                        // earlier in this call are not added to existingNames.
                        while ((existingNames != null) && existingNames.Exists(item => item == metName))
                        {
                            metName = GetNumberedName(agiName, ref index);
                        }

                        // The MET name is written only after it has passed the collision check
                        // against existingNames.
                        nestingEntity.SetFieldValue(NestingsFields.MetName, metName);

                        // Saving happens before the export, so the new file name and MET name stay
                        // stored even if the export below fails.
                        nestingEntity.Save();

                        // The target path is the MET result folder plus the MET name, a period and
                        // the configured extension. This full path is what ExportMetResult
                        // receives as metPath.
                        var metResultPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + ParserConstants.Character.Period + ParserConstants.DefaultParameterValues.SvgExtension);

                        ExportMetResult(nestingEntity, metResultPath);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the nesting's result image to metPath. It never throws, because every exception
        /// is caught and dropped, so a failing nesting does not stop the caller's loop and leaves
        /// no sign of the failure.
        /// </summary>
        private static void ExportMetResult(IEntity nestingEntity, string metPath)
        {
            try
            {
                // The intermediate path is metPath with a second period and extension added, so it
                // never equals metPath and the conversion does not read and write the same file.
                string svgPath = metPath + ParserConstants.Character.Period + ParserConstants.DefaultParameterValues.SvgExtension;

                // The ResultInfo field content is written to the file at svgPath. The path is
                // passed by ref, and the conversion and the delete both use whatever value it
                // holds after this call.
                nestingEntity.GetFieldValueInFile(NestingsFields.ResultInfo, ref svgPath);

                // The conversion reads svgPath and writes metPath. It has to run after the field
                // has been written to the file.
                SolrozoCamWrapperHelper.SvgToEmf(svgPath, metPath);

                // The intermediate file is removed only after a conversion that did not throw. If
                // the conversion throws, the catch skips this step and the file is left behind.
                if (File.Exists(svgPath))
                { File.Delete(svgPath); }
            }
            catch { }
        }
        #endregion

        #region ネスト結果画像を出力
        /// <summary>
        /// 出力するためのネストリストを渡し
        /// ネストごとに登録済みのMET名で結果画像をEMF形式で出力する
        /// </summary>
        /// <param name="idNestings">対象ネスト一覧</param>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            // The same rule as in RenameNestingList applies here: a null or empty list does
            // nothing.
            if ((idNestings != null) && (idNestings.Count() > 0))
            {
                foreach (long idNesting in idNestings)
                {
                    var nestingEntity = SolrozoCamHelper
                        .ToContext(solrozoCamContext.Context)
                        .EntityManager
                        .GetEntity(idNesting, NestingsFields.ConstTableName);

                    // Ids with no entity in the nestings table are skipped, and the loop goes on
                    // with the next id.
                    if (nestingEntity == null)
                    { continue; }

                    // The MET name comes from the stored field as it is. It is not checked for
                    // duplicates, so two nestings with the same stored name write to the same
                    // target path, and the later one overwrites the earlier.
                    string metName = (nestingEntity.GetFieldValueAsString(NestingsFields.MetName));

                    // The path is built exactly as in RenameNestingList, so a preview lands on the
                    // same file that a rename would produce for that MET name.
                    var metResultPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + ParserConstants.Character.Period + ParserConstants.DefaultParameterValues.SvgExtension);

                    ExportMetResult(nestingEntity, metResultPath);
                }



            }
        }
        #endregion

        #region RaiseBeforeOptimizeEvent
        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            // The delegate is copied to a local before the null check, so an unsubscribe on
            // another thread between the check and the call cannot cause a null invocation.
            var temp = BeforeOptimize;
            if (temp == null)
            { return; }
            temp(agiFilePath, materialData);
        }
        #endregion

        #region RaiseOptimizeCompletedEvent
        /// <summary>
        /// Uses the same copy-then-check pattern as RaiseBeforeOptimizeEvent and passes the same
        /// two arguments to OptimizeCompleted subscribers.
        /// </summary>
        protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            var temp = OptimizeCompleted;
            if (temp == null)
            { return; }
            temp(agiFilePath, materialData);
        }
        #endregion

        #region RaiseDocViewerCompletedEvent

        /// <summary>
        /// Forwards a single message string to DocViewerCompleted subscribers and does nothing when
        /// there are none.
        /// </summary>
        protected void RaiseDocViewerCompletedEvent(string message)
        {
            var temp = DocViewerCompleted;
            if (temp == null)
            { return; }
            temp(message);
        }
        #endregion



        /// <summary>
        /// Returns a new list on each call, so callers may change it without affecting later calls.
        /// </summary>
        private List<ISolrozoCamCustomField> GetCustomFields()
        {

            // Each entry is declared with FieldDescriptionType.Integer, AllSection editability,
            // Normal visibility and null as the last argument. Each pairs a field key with a label
            // key, some taken from constants and some given as literal strings.
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField(NestingsFields.Pallet, NestingLocalizeConstant.NestingPallet, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.Stage, NestingLocalizeConstant.NestingStage, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.DirectorySuffix, NestingLocalizeConstant.NestingDirectorySuffix, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.DirectoryInfo, NestingLocalizeConstant.NestingDirectoryInfo, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.TotalPieceCount, NestingLocalizeConstant.NestingTotalPieceCount, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.PunchPieceCount, NestingLocalizeConstant.NestingPunchPieceCount, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.Weight, NestingLocalizeConstant.NestingWeight, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.ExTime, NestingLocalizeConstant.NestingExTime, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.Date, NestingLocalizeConstant.NestingDate, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.Name, NestingLocalizeConstant.NestingName, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.NestingIndex, NestingLocalizeConstant.NestingPallet, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField(NestingsFields.MachinableSizeMinimumEdge, NestingLocalizeConstant.NestingStage, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I16892", "I16884", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I16867", "I16859", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I16823", "I18063", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18052", "I17957", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I17945", "I17929", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I17925", "I18428", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18420", "I18412", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18405", "I18396", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18384", "I18380", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18360", "I18356", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18298", "I18297", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18284", "I18250", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null),
            new SolrozoCamCustomField("I18192", "I18198", FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Normal, null)
        };
        }
    }
}
