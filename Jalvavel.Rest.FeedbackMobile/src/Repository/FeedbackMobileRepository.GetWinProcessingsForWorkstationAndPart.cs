/*
 * Builds the mobile API's lists of parts, bars, bundles and workstations from the manual-feedback
 * view and the nesting, nesting-bar and part tables, and serves language and rounding lookups.
 * Most lookups start from a nesting, bar, bundle or part key, query the feedback view for that
 * entity type, and convert each row into a model that is stamped with the employee and the
 * workstation's company. The "Win" methods first resolve a nesting number plus bar identifier to a
 * bar id and then reuse the plain bar methods. The repository's sqlConnection is passed to most
 * queries.
 */
using ValvoNia.Base.Collections;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using System.Web.Http;
using NormeLin;
using System;
using Core = ValvoNia;
using Data = NormeLin;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NormeLin.Base.Trad;
using ValvoNia.Base.TradCombos;
using Exception = System.Exception;
using ValvoNia;
using Jalvavel.Logic;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Workstation = Jalvavel.Processes.Api.Model.Workstation;
using Language = Jalvavel.Rest.FeedbackMobile.Model.Language;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository: BaseRepository
    {
        #region Part
        /// <summary>
        /// Get all the Winprocesses for a Workstation and a Part.
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="workstationId"></param>
        /// <param name="comName"></param>
        /// <param name="partName"></param>
        /// <returns></returns>
        public List<Part> GetWinProcessingsForWorkstationAndPart(int employeeId, int workstationId, string comName, string partName)
        {
            List<Part> Result = new List<Part>();

            // Every part row matching the two names is processed, and the processings found for
            // each part are appended in turn, so the result is their concatenation.
            foreach (var partRow in Data.Plm.Part.Part_Factory.GetByPceNamAndComId(comName, partName))
            {
                List<Part> partsExists = new List<Part>();
                try
                {
                    // A SpFeedbackMobileBusinessException for one part is swallowed, and
                    // partsExists stays empty. That part adds nothing, and the loop goes on to the
                    // remaining parts.
                    partsExists = GetProcessingsForWorkstationAndPart(employeeId, workstationId, ((Data.Plm.Part.Part_Row)partRow).PCE_ID.ToInt32());
                }
                catch (SpFeedbackMobileBusinessException) { }
                Result.AddRange(partsExists);
            }

            return Result;

        }
        #endregion

        #region Ceb
        /// <summary>
        /// Get the Workstations for the current Bar
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="barId"></param>
        /// <returns></returns>
        public List<Workstation> GetWorkstationForBar(int empId, int barId)
        {
            // Queries the feedback view for entity type Bar with barId and no workstation (-1),
            // and with both flags false. The rows are then reduced to workstations by
            // GetWorkstationFromFeedbackTable.
            var workstationsTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                -1,
                -1,
                empId,
                ProductionEntityType.Bar,
                -1,
                -1,
                barId,
                false,
                false,
                sqlConnection);

            return GetWorkstationFromFeedbackTable(empId, workstationsTable);
        }
        #endregion

        #region CebInWin
        /// <summary>
        /// Get the Workstations for the Bar of a Nesting
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="nesBond"></param>
        /// <param name="barIDT"></param>
        /// <returns></returns>
        public List<Workstation> GetWinWorkstationForBar(int employeeId, int nesBond, int barIDT)
        {
            List<Workstation> result = new List<Workstation>();
            // Each pass replaces result rather than adding to it, so the list returned is the one
            // for the last matching nesting-bar row. With no matching rows the list is empty.
            foreach (Data.Plm.NestBar.NestBar_Row row in Data.Plm.NestBar.NestBar_Factory.GetByNesbonAndBarIdt(nesBond, barIDT))
            {
                result = this.GetWorkstationForBar(employeeId, ((Data.Plm.NestBar.NestBar_Base_Row)row).BAR_ID.ToInt32());
            }
            return result;
        }
        #endregion

        #region Nesting
        /// <summary>
        /// Get the Workstations for the current Nesting
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="nesBon"></param>
        /// <returns></returns>
        public List<Workstation> GetWinWorkstationForNesting(int empId, int nesBon)
        {
            // All nesting-bar rows of the nesting are handed over, so the workstations come from
            // every bar of that nesting.
            var nestBarTable = Data.Plm.NestBar.NestBar_Factory.GetByNesbon(nesBon);

            return GetWorkstationFromNestbarTable(empId, nestBarTable);
        }
        /// <summary>
        /// Get processing for a workstation and Nesting
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="wsId"></param>
        /// <param name="nesBond"></param>
        /// <returns></returns>

        public List<Bar> GetWinProcessingsForWorkstationAndNesting(int employeeId ,int wsId, int nesBond)
        {
            List<Bar> bars = new List<Bar>();
            // The nesting is looked up by workstation and nesting number. Only its first row is
            // used, and an empty table yields an empty list.
            var nestingTable = Data.Plm.Nesting.Nesting_Factory.GetByWsIdAndNesBon(wsId, nesBond);
            
            // check empty nesting
            if(!nestingTable.IsEmpty())
            {
                var nestingRow = nestingTable.GetFirst();

                // The feedback rows are fetched by the nesting row's MEF_ID and NES_ID, restricted
                // to wsId.
                var offlineFbkTable = View_Feedback_Man_Factory.GetForNestingFeedbackManual(nestingRow.MEF_ID.ToInt32(), nestingRow.NES_ID.ToInt32(), wsId, -1, -1);
                foreach (var fbkRow in offlineFbkTable)
                {
                    // get details of each bar
                    var barTable = new BarPartTable((SP_DataTable)Data.Plm.NestBar.NestBar_Factory.GetDetailsBars(new HashSet<int>(offlineFbkTable.Select(fbk => fbk.NESTING_BAR_ID.ToInt32()).ToList()),this.sqlConnection,false));

                    var bar = fbkRow.FbkRowToBar();

                    bar.EmpId = employeeId;
                    // The company id comes from the requested workstation, so it is the same for
                    // every bar in this list.
                    bar.CpyId = GetWsCompanyId(wsId);
                    bar.BarParts = this.GetCompositionBar(bar.NesBarId ,barTable);
                    bars.Add(bar);
                }
            }
            return bars;
            

        }
        #endregion

        #region Bar
        /// <summary>
        /// Get process for selected workstation and bar
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="wsId"></param>
        /// <param name="barId"></param>
        /// <returns></returns>
        public List<Bar> GetProcessingsForWorkstationAndBar(int employeeId, int wsId, int barId)
        {
            View_Feedback_Man_Table fbks_tab = null;

            List<Bar> results = new List<Bar>();

            // Unlike GetWorkstationForBar, this query passes wsId and sets the first flag to true.
            fbks_tab = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                -1,
                wsId,
                employeeId,
                ProductionEntityType.Bar,
                -1,
                -1,
                barId,
                true,
                false,
                sqlConnection);

            //check datas
            fbks_tab.CheckTableDatas();
            // go throught feedbacks

            foreach (View_Feedback_Man_Row fbk in fbks_tab)
            {
                Bar bar = fbk.FbkRowToBar();
                int wsIdResult = (int)bar.WsId;
                // Only feedback rows whose converted WsId equals the requested workstation become
                // bars. Any other row is skipped.
                if (wsIdResult.Equals(wsId))
                {
                    bar.EmpId = employeeId;
                    bar.CpyId = GetWsCompanyId(wsId);

                    // get details of each bar
                    var barTable = new BarPartTable((SP_DataTable)Data.Plm.NestBar.NestBar_Factory.GetDetailsBars(new HashSet<int>(fbks_tab.Select(feedback => feedback.NESTING_BAR_ID.ToInt32()).ToList()), this.sqlConnection, false));
                    bar.BarParts = this.GetCompositionBar(bar.NesBarId, barTable);

                    results.Add(bar);
                }
            }

            return results;
        }
        /// <summary>
        /// Get process for selected workstation and Bar in Windows
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="workstationId"></param>
        /// <param name="nesBond"></param>
        /// <param name="barIDT"></param>
        /// <returns></returns>
        public List<Bar> GetWinProcessingsForWorkstationAndBar(int employeeId, int workstationId,int nesBond,int barIDT)
        { 
            // Takes the first nesting-bar row for this nesting number and bar identifier, and its
            // BAR_ID drives the normal bar lookup.
            var barIdt = Data.Plm.NestBar.NestBar_Factory.GetByNesbonAndBarIdt(nesBond,barIDT).GetFirst();
            return this.GetProcessingsForWorkstationAndBar(employeeId, workstationId, barIdt.BAR_ID.ToInt32());
        }
        #endregion

        #region Bundle
        /// <summary>
        /// Get the Workstations for the current Bundle
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="bundleId"></param>
        /// <returns></returns>
        public List<Workstation> GetWorkstationForBundle(int empId, int bundleId)
        {
            // This is the same query as GetWorkstationForBar, but for entity type Bundle.
            var workstationsTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                -1,
                -1,
                empId,
                ProductionEntityType.Bundle,
                -1,
                -1,
                bundleId,
                false,
                false,
                sqlConnection);

            return GetWorkstationFromFeedbackTable(empId, workstationsTable);
        }

        /// <summary>
        /// Get process for selected workstation and bundle
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="wsId"></param>
        /// <param name="bundleId"></param>
        /// <returns></returns>
        public List<Bundle> GetProcessingsForWorkstationAndBundle(int employeeId, int wsId, int bundleId)
        {
            View_Feedback_Man_Table fbks_tab = null;

            List<Bundle> results = new List<Bundle>();

            fbks_tab = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                -1,
                wsId,
                employeeId,
                ProductionEntityType.Bundle,
                -1,
                -1,
                bundleId,
                false,
                false,
                sqlConnection);

            // check
            fbks_tab.CheckTableDatas();

            // go throught feeds
            foreach (View_Feedback_Man_Row fbk in fbks_tab)
            {
                Bundle bundle = fbk.FbkRowToBundle();
                bundle.EmpId = employeeId;
                bundle.WsName = fbk.WS_NAM.ToString();
                // The order matters here. The company id is taken from the workstation id read
                // from the row, and only afterwards is WsId overwritten with the requested wsId.
                bundle.CpyId = GetWsCompanyId(bundle.WsId);
                bundle.WsId = wsId;
                results.Add(bundle);
            }

            return results;
        }
        
        #endregion

        #region Language

        /// <summary>
        /// Get all languages visible
        /// </summary>
        /// <returns></returns>
        public List<Language> GetAllVisibleLanguages()
        {
            List<Language> langages = new List<Language>();
            // Each visible language gets a numeric value, an enum-name label, its Windows culture,
            // and a translated display label in HrLabel.
            foreach (var language in LanguageCollection.GetAllVisible())
            {
                Language lang = new Language();
                lang.Value = (int)language.LanguageValue;
                lang.Label = ObjectExtensions.ToStringValue(language.LanguageValue);
                lang.Culture = language.WindowsCulture;

                // Add Language enum label
                var label = Trad_Factory.GetStringTradLangCle((Langue)language.Value, language.Text, sqlConnection);
                // An empty translation in the language itself falls back to the Langue.ANGLAIS
                // translation of the same text key.
                if (System.String.Empty.Equals(label))
                {
                    label = Trad_Factory.GetStringTradLangCle(Langue.ANGLAIS,language.Text, sqlConnection);
                }
                lang.HrLabel = label;
                langages.Add(lang);
            }
            return langages;
        }

        /// <summary>
        /// Get a specifc language
        /// </summary>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Language GetLanguage(string culture)
        {
            // The CultureInfo constructor normalises the name, and an unknown culture name throws.
            // For example, "fr-fr" becomes "fr-FR" through ToString, so it can match the
            // WindowsCulture strings.
            var cultureInfo = new System.Globalization.CultureInfo(culture);
            culture = cultureInfo.ToString();
            // FirstOrDefault gives null when no language has this culture, and null is then
            // returned.
            Core.Base.TradCombos.Language langage = LanguageCollection.GetAll().FirstOrDefault(x => x.WindowsCulture == culture);
            if (langage == null)
            {
                return null;
            }

            // Add Language enum label
            var labelLang = Trad_Factory.GetStringTradLangCle((Langue)langage.Value, langage.Text, sqlConnection);
            // This is the same fallback as in GetAllVisibleLanguages. An empty translation is
            // replaced by the Langue.ANGLAIS one.
            if (System.String.Empty.Equals(labelLang))
            {
                labelLang = Trad_Factory.GetStringTradLangCle(Langue.ANGLAIS, langage.Text, sqlConnection);
            }

            return langage.LangageRowToLanguage(labelLang);
        }
        #endregion

        #region Rounds

        /// <summary>
        /// Get all rounds
        /// </summary>
        /// <returns></returns>
        public List<Round> GetAllRounds()
        {
            List<Round> rounds = new List<Round>();
            // Enum.GetValues returns every ImperialRound member, sorted by underlying value, so
            // the list holds one Round per member in that order.
            foreach (var round in Enum.GetValues(typeof(ImperialRound)))
            {
                rounds.Add(new Round((ImperialRound) round));
            }
            return rounds;
        }

        /// <summary>
        /// Get a specific round
        /// </summary>
        /// <param name="round"></param>
        /// <returns></returns>
        public Round GetRound(int round)
        {
            // C# allows any int in this cast, so a number with no named ImperialRound member still
            // produces a Round.
            var rd = (ImperialRound) round;
            return new Round(rd);
        }
        #endregion
    }
}
