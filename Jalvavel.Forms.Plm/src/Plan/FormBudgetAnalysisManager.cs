/*
 * Drives a form that compares, week by week over one year, the budgeted, planned and produced
 * workload of one resource in a company, as hours and as tonnes. Open reads the keys and loads the
 * resource and its task items. It then runs the sequence the year input repeats on change:
 * ProcessResource builds the analysis, InitializesCombos fills the two mode selectors,
 * InitializesCharts creates the charts once and rebuilds every point list, and ProcessCharts draws
 * them. The point lists and the three flags are the state shared between loading and drawing, and
 * changing a mode selector only redraws from that stored state.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Plan.TaskItem;
using NormeLin.Plm.WorkResource.Resource;
using Jalvavel.Forms.Data;
using ElnoRa.Chart.Xy;
using ElnoRa.Chart;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;




namespace Jalvavel.Forms.Plm.Plan
{
    #region FormBudgetAnalysisManager

    /// <summary>
    /// Gestionnaire de la fiche FormBudgetAnalysis. 
    /// </summary>
    public sealed class FormBudgetAnalysisManager : FormStandardManager<FormBudgetAnalysis>
    {
        #region Membres
        /// <summary>
        /// Resource row set fetched by id in Open and registered with SpDatabase; it is handed to
        /// every ResourceAnalysisManager built for a new year.
        /// </summary>
        NormeLin.Plm.WorkResource.Resource.Resource_Table Resource;
        /// <summary>
        /// Task items of the resource for the company, tied to Resource through the RSC_ID
        /// dependency set up in Open.
        /// </summary>
        NormeLin.Plm.Plan.TaskItem.TaskItem_Table TaskItem;
        /// <summary>
        /// Replaced by ProcessResource on every year change; the Load methods read its loaded flags
        /// and its weekly tuples.
        /// </summary>
        ResourceAnalysisManager analysis;
        /// <summary>
        /// Company, resource and year start at -1 and are set by Open; Year is also overwritten by
        /// ProcessResource and by the year input handler.
        /// </summary>
        int CompanyId = -1;
        int ResourceId = -1;
        int Year = -1;
        /// <summary>
        /// Number of weeks in Year, set by ProcessResource; it bounds the loops in the Load
        /// methods, so each series has one point per week numbered from 1.
        /// </summary>
        int MaxYearWeekCount = -1;
        ValvoNia.Base.Tools.UnitConverter converter;
        /// <summary>
        /// Set by InitializesCharts from the Load methods' results; ProcessCharts adds a source's
        /// series only when its flag is true, because that source's point lists are null otherwise.
        /// Both charts share these three flags.
        /// </summary>
        bool isBudgetSdtInit;
        bool isPlanningSdtInit;
        bool isProductionSdtInit;
        /// <summary>
        /// Created once by InitializesCharts and reused across year changes; ProcessCharts clears
        /// both before each redraw. chartSdt shows weekly values and chartCumul running totals.
        /// </summary>
        XyChart chartSdt;
        XyChart chartCumul;
        /// <summary>
        /// Four lists per source (budget, task planning, production): weekly duration, weekly
        /// weight, cumulative duration and cumulative weight. Each Load method either replaces all
        /// four of its lists or sets all four to null.
        /// </summary>
        List<StringXyPoint> budgetSdtDurationPoints;
        List<StringXyPoint> taskSdtDurationPoints;
        List<StringXyPoint> productionSdtDurationPoints;
        List<StringXyPoint> budgetSdtWeightPoints;
        List<StringXyPoint> taskSdtWeightPoints;
        List<StringXyPoint> productionSdtWeightPoints;
        List<StringXyPoint> budgetCumulDurationPoints;
        List<StringXyPoint> taskCumulDurationPoints;
        List<StringXyPoint> productionCumulDurationPoints;
        List<StringXyPoint> budgetCumulWeightPoints;
        List<StringXyPoint> taskCumulWeightPoints;
        List<StringXyPoint> productionCumulWeightPoints;

        #endregion Membres


        #region Constructeurs

        /// <summary>
        /// Constructeur d'un gestionnaire de la fiche FormBudgetAnalysis.
        /// </summary>
        public FormBudgetAnalysisManager() : base()
        {
            converter = new UnitConverter();
        }

        #endregion Constructeurs


        #region Gestion des évènements

        /// <summary>
        /// Initialise les événements gérés par la fiche.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // The resource key's query is set on entry rather than once, so it is built from
            // whatever company key is current when the user enters the field.
            Form.ecCle1.Enter += ecCle1_Enter;
        }


        /// <summary>
        /// Désinitialise les événements gérés par la fiche.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a new EventHandler works because delegates compare equal by target and
            // method. The year and mode handlers are detached here, although they are attached in
            // Open and in InitializesCombosGraphMode rather than in HandleEvents.
            Form.ecCle1.Enter -= ecCle1_Enter;
            Form.iiYear.ValueChanged -= new EventHandler(IntegerInput_ValueChanged);
            Form.cbSdtGraphMode.SelectedIndexChanged -= new EventHandler(GraphMode_SelectedIndexChanged);
            Form.cbCumulGraphMode.SelectedIndexChanged -= new EventHandler(GraphMode_SelectedIndexChanged);

        }
        #endregion Gestion des évènements


        #region Méthodes
        /// <summary>
        /// Ouvre la donnée pour la fiche associé.
        /// </summary>
        /// <param name="Key1">Clé 1.</param>
        /// <param name="Key2">Clé 2.</param>
        protected override void Open(string Key1, string Key2)
        {
            this.CompanyId = this.Form.ecCle0.ValeurCleInt.ToInt32(0);

            this.Form.iiYear.ValueChanged += new EventHandler(IntegerInput_ValueChanged);
            this.ResourceId = this.Form.ecCle1.ValeurCleInt.ToInt32(0);
            // Each open and each year change returns the view to the standard tab.
            this.Form.tsGraphMode.SelectedTab = this.Form.tiStandard;
            this.Resource = Resource_Factory.GetById(this.ResourceId);
            // Registering both tables and the dependency ties the task items to the resource
            // through RSC_ID and the FK_TASK_ITEM_IT_RSC relation.
            SpDatabase.Add(this.Resource);
            this.TaskItem = TaskItem_Factory.GetByRscId(this.CompanyId, this.ResourceId, false);
            SpDatabase.Add(this.TaskItem);
            SpDatabase.AddDependency(this.TaskItem, new string[]{ nameof(TaskItem_Row.RSC_ID) }, this.Resource, new string[]{nameof(TaskItem_Row.RSC_ID), }, TaskItem_Table.FK_TASK_ITEM_IT_RSC );
            // The year defaults to the current calendar year and is written to both the input and
            // the field.
            this.Form.iiYear.Value = this.Year = DateTime.Now.Year;
            // The order matters: the analysis and the week count must exist before
            // InitializesCharts loads points, and the combos must have a selection before
            // ProcessCharts reads them.
            ProcessResource(this.Year);
            InitializesCombos();
            InitializesCharts();
            ProcessCharts();
        }
        #endregion Méthodes


        #region Evènements
        /// <summary>
        /// Déclenché lorsque le combo de sélection de la ressource commerciale change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ecCle1_Enter(object sender, EventArgs e)
        {
            this.Form.ecCle1.ModeRequete = true;
            // Switches the resource key to query mode, using the query that
            // QryResourceWithSchedule4Cpy returns for the current company key.
            this.Form.ecCle1.Requete = ResourceCompanySchedule_Factory.QryResourceWithSchedule4Cpy(this.Form.ecCle0.ValeurCleInt.ToInt32(-1));
        }

        /// <summary>
        /// Déclenché lorsque le mode de graphique change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Redraws from the stored lists only; no data is reloaded.
            ProcessCharts();
        }

        /// <summary>
        /// Déclenché lorsque l'année change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IntegerInput_ValueChanged(object sender, EventArgs e)
        {
            // Repeats Open's sequence for the new year without refetching Resource or TaskItem;
            // only the analysis and the point lists are rebuilt.
            this.Year = this.Form.iiYear.Value;
            this.Form.tsGraphMode.SelectedTab = this.Form.tiStandard;
            ProcessResource(this.Year);
            InitializesCombos();
            InitializesCharts();
            ProcessCharts();
        }
        #endregion Evènements


        #region Méthodes privées


        /// <summary>
        /// Initialise les combos affichant les graphiques
        /// </summary>
        private void InitializesCombos()
        {
            InitializesCombosGraphMode(this.Form.cbSdtGraphMode);
            InitializesCombosGraphMode(this.Form.cbCumulGraphMode);
        }

        /// <summary>
        /// Initialise un combo graphique
        /// </summary>
        /// <param name="cbm"></param>
        private void InitializesCombosGraphMode(ComboBoxItem cbm)
        {
            // Items are added only while the combo is empty, so calls made on later year changes
            // keep the user's selection and do not attach the handler twice.
            if (cbm.Items.Count==0)
            {
                ComboItem cboTime    = new ComboItem(Traduction.TradWord("Durée"));cboTime.Value  = GraphMode.Duration;
                ComboItem cboWeight = new ComboItem(Traduction.TradWord("Poids"));cboWeight.Value = GraphMode.Weight;
                cbm.Items.Add(cboTime);
                cbm.Items.Add(cboWeight);
                // Duration is the default. The handler is attached after this selection, so
                // setting it cannot reach ProcessCharts before the charts exist.
                cbm.SelectedItem = cboTime;
                cbm.SelectedIndexChanged += new EventHandler(GraphMode_SelectedIndexChanged);
            }

        }

        /// <summary>
        /// Chargement des informations de l'analyse
        /// </summary>
        /// <param name="year">Année analysée</param>
        private void ProcessResource(int year)
        {
            this.Year = year;

            // Computed before the analysis is built, so the Load methods that follow loop over the
            // right number of weeks.
            this.MaxYearWeekCount = DateTimeFunctions.GetYearWeekCount(year);

            // The new analysis replaces the previous one; the point lists still hold the old
            // year's data until InitializesCharts reloads them.
            this.analysis = new ResourceAnalysisManager(this.CompanyId, this.ResourceId, year, this.Resource, this.TaskItem);
        }

        /// <summary>
        /// Initialise les graphiques
        /// </summary>
        private void InitializesCharts()
        {
            if (this.chartSdt ==  null )
            {
                // The chart is attached to its form control only when it is created; later calls
                // reuse the same instance.
                this.chartSdt = new XyChart(dateTimeDisplay: DateTimeDisplay.Day);
                this.Form.chartStd.SetChart(this.chartSdt);
            }

            if (this.chartCumul == null)
            {
                this.chartCumul = new XyChart(dateTimeDisplay: DateTimeDisplay.Day);
                this.Form.chartCumul.SetChart(this.chartCumul);

            }
            // All three loaders run on every call, so each flag and its four lists match the
            // current analysis.
            this.isBudgetSdtInit = LoadBudgetData();
            this.isPlanningSdtInit = LoadPlanningData();
            this.isProductionSdtInit = LoadProductionData();

        }

        /// <summary>
        /// Affiche les résultat dans les graphiques
        /// </summary>
        private void ProcessCharts()
        {
            this.chartSdt.Clear();
            this.chartCumul.Clear();

            // The cast needs each combo to have a selected ComboItem whose Value is a GraphMode,
            // which InitializesCombosGraphMode provides; the two charts pick their modes
            // independently.
            GraphMode measureType = (GraphMode)((this.Form.cbSdtGraphMode.SelectedItem as ComboItem).Value);
            GraphMode cumulType = (GraphMode)((this.Form.cbCumulGraphMode.SelectedItem as ComboItem).Value);

            // Each chart gets at most three series, one for each source whose flag is set;
            // duration series use hours and weight series use tonnes.
            if (measureType == GraphMode.Duration)
            {
                if (this.isBudgetSdtInit) this.chartSdt.SetPoints(ValvoNia.Base.Traduction.TradWord("Budget") + " durée", this.budgetSdtDurationPoints, ChartMeasure.TimeHours);
                if (this.isPlanningSdtInit) this.chartSdt.SetPoints(ValvoNia.Base.Traduction.TradWord("Planification") + " durée", this.taskSdtDurationPoints, ChartMeasure.TimeHours);
                if (this.isProductionSdtInit) this.chartSdt.SetPoints(ValvoNia.Base.Traduction.TradWord("Production") + " durée", this.productionSdtDurationPoints, ChartMeasure.TimeHours);
            }
            else
            {
                if (this.isBudgetSdtInit) this.chartSdt.SetPoints(ValvoNia.Base.Traduction.TradWord("Budget") + " poids", this.budgetSdtWeightPoints, ChartMeasure.WeightTonne);
                if (this.isPlanningSdtInit) this.chartSdt.SetPoints(ValvoNia.Base.Traduction.TradWord("Planification") + " poids", this.taskSdtWeightPoints, ChartMeasure.WeightTonne);
                if (this.isProductionSdtInit) this.chartSdt.SetPoints(ValvoNia.Base.Traduction.TradWord("Production") + " poids", this.productionSdtWeightPoints, ChartMeasure.WeightTonne);
            }

            // The cumulative chart uses the same flags as the weekly one, because each Load method
            // fills its weekly and cumulative lists together.
            if (cumulType == GraphMode.Duration)
            {
                if (this.isBudgetSdtInit) this.chartCumul.SetPoints(ValvoNia.Base.Traduction.TradWord("Budget") + " durée", this.budgetCumulDurationPoints, ChartMeasure.TimeHours);
                if (this.isPlanningSdtInit) this.chartCumul.SetPoints(ValvoNia.Base.Traduction.TradWord("Planification") + " durée", this.taskCumulDurationPoints, ChartMeasure.TimeHours);
                if (this.isProductionSdtInit) this.chartCumul.SetPoints(ValvoNia.Base.Traduction.TradWord("Production") + " durée", this.productionCumulDurationPoints, ChartMeasure.TimeHours);

            }
            else
            {
                if (this.isBudgetSdtInit) this.chartCumul.SetPoints(ValvoNia.Base.Traduction.TradWord("Budget") + " poids", this.budgetCumulWeightPoints, ChartMeasure.WeightTonne);
                if (this.isPlanningSdtInit) this.chartCumul.SetPoints(ValvoNia.Base.Traduction.TradWord("Planification") + " poids", this.taskCumulWeightPoints, ChartMeasure.WeightTonne);
                if (this.isProductionSdtInit) this.chartCumul.SetPoints(ValvoNia.Base.Traduction.TradWord("Production") + " poids", this.productionCumulWeightPoints, ChartMeasure.WeightTonne);
            }
        }



        /// <summary>
        /// Charge les données de budget
        /// </summary>
        /// <returns></returns>
        private bool LoadBudgetData()
        {
            // When the budget is not loaded, all four lists are set to null and false is returned,
            // which stops ProcessCharts from drawing them.
            if (this.analysis.IsBudgetLoaded)
            {
                #region durées et poids
                budgetSdtDurationPoints = new List<StringXyPoint>();
                budgetSdtWeightPoints = new List<StringXyPoint>();
                budgetCumulDurationPoints = new List<StringXyPoint>();
                budgetCumulWeightPoints = new List<StringXyPoint>();

                this.converter.SP_Type = MeasurementType.DateTime;
                this.converter.SP_Unite = Param.Unite;

                double cumulDuration = 0;
                double cumulWeight = 0;
                
                // Weeks run from 1 to MaxYearWeekCount inclusive. Item1 of each tuple is the
                // week's duration and Item2 its weight. For example, durations 2, 3 and 1 for
                // weeks 1 to 3 give weekly points ("1",2), ("2",3), ("3",1) and cumulative points
                // ("1",2), ("2",5), ("3",6).
                for (int i = 1; i <= this.MaxYearWeekCount; i++)
                {
                    Tuple<double, double> tpl = analysis.GetBudgetWeekData(i);
                    cumulDuration += tpl.Item1;
                    cumulWeight += tpl.Item2;

                    // The X value is the week number as text, shared by all four points of that
                    // week.
                    StringXyPoint pntSemPre = new StringXyPoint(i.ToString(), tpl.Item1);
                    StringXyPoint pntSemActu = new StringXyPoint(i.ToString(), tpl.Item2);
                    StringXyPoint pntSemCumulActu = new StringXyPoint(i.ToString(), cumulDuration);
                    StringXyPoint pntSemCumulWeight = new StringXyPoint(i.ToString(), cumulWeight);
                    budgetSdtDurationPoints.Add(pntSemPre);
                    budgetSdtWeightPoints.Add(pntSemActu);
                    budgetCumulDurationPoints.Add(pntSemCumulActu);
                    budgetCumulWeightPoints.Add(pntSemCumulWeight);
                }
                #endregion durées et poids
                return true;
            }
            else
            {
                budgetSdtDurationPoints = null;
                budgetSdtWeightPoints = null;
                budgetCumulDurationPoints = null;
                budgetCumulWeightPoints = null;

                return false;
            }
        }

        /// <summary>
        /// Charge les données de la planification
        /// </summary>
        /// <returns></returns>
        private bool LoadPlanningData()
        {
            // Same scheme as LoadBudgetData, fed by GetPlanningWeekData into the four task lists.
            if (this.analysis.IsPlanningLoaded)
            {

                #region durées et poids
                taskSdtDurationPoints = new List<StringXyPoint>();
                taskSdtWeightPoints = new List<StringXyPoint>();
                taskCumulDurationPoints = new List<StringXyPoint>();
                taskCumulWeightPoints = new List<StringXyPoint>();

                this.converter.SP_Type = MeasurementType.DateTime;
                this.converter.SP_Unite = Param.Unite;

                double cumulDuration = 0;
                double cumulWeight = 0;
                
                for (int i = 1; i <= this.MaxYearWeekCount; i++)
                {
                    Tuple < double, double > tpl = analysis.GetPlanningWeekData(i);
                    cumulDuration += tpl.Item1;
                    cumulWeight += tpl.Item2;

                    StringXyPoint pntSemPre = new StringXyPoint(i.ToString(), tpl.Item1);
                    StringXyPoint pntSemActu = new StringXyPoint(i.ToString(), tpl.Item2);
                    StringXyPoint pntSemCumulActu = new StringXyPoint(i.ToString(), cumulDuration);
                    StringXyPoint pntSemCumulWeight = new StringXyPoint(i.ToString(), cumulWeight);
                    taskSdtDurationPoints.Add(pntSemPre);
                    taskSdtWeightPoints.Add(pntSemActu);
                    taskCumulDurationPoints.Add(pntSemCumulActu);
                    taskCumulWeightPoints.Add(pntSemCumulWeight);

                }
                #endregion durées et poids
                return true;
            }
            else
            {
                taskSdtDurationPoints = null;
                taskSdtWeightPoints = null;
                taskCumulDurationPoints = null;
                taskCumulWeightPoints = null;

                return false;
            }
    }

        /// <summary>
        /// Charge les données de la production
        /// </summary>
        /// <returns></returns>
        private bool LoadProductionData()
        {
            if (this.analysis.IsPlanningLoaded)
            {
                #region durées et poids
                // Builds the production lists the same way as the other loaders, from
                // GetProductionWeekData.
                productionSdtWeightPoints = new List<StringXyPoint>();
                productionSdtDurationPoints = new List<StringXyPoint>();
                productionCumulDurationPoints = new List<StringXyPoint>();
                productionCumulWeightPoints = new List<StringXyPoint>();

                this.converter.SP_Type = MeasurementType.DateTime;
                this.converter.SP_Unite = Param.Unite;

                // Running totals restart at zero on each call, so a reload for a new year does not
                // carry over the previous year's sums.
                double cumulDuration = 0;
                double cumulWeight = 0;
                
                for (int i = 1; i <= this.MaxYearWeekCount; i++)
                {
                    Tuple<double, double> tpl = analysis.GetProductionWeekData(i);
                    cumulDuration += tpl.Item1;
                    cumulWeight += tpl.Item2;

                    StringXyPoint pntSemPre = new StringXyPoint(i.ToString(), tpl.Item1);
                    StringXyPoint pntSemActu = new StringXyPoint(i.ToString(), tpl.Item2);
                    StringXyPoint pntSemCumulActu = new StringXyPoint(i.ToString(), cumulDuration);
                    StringXyPoint pntSemCumulWeight = new StringXyPoint(i.ToString(), cumulWeight);
                    productionSdtDurationPoints.Add(pntSemPre);
                    productionSdtWeightPoints.Add(pntSemActu);
                    productionCumulDurationPoints.Add(pntSemCumulActu);
                    productionCumulWeightPoints.Add(pntSemCumulWeight);
                }
                #endregion durées et poids
                return true;
            }
            else
            {
                // Nulling the lists drops the previous year's points along with the false flag.
                productionSdtWeightPoints = null;
                productionSdtDurationPoints = null;
                productionCumulDurationPoints = null;
                productionCumulWeightPoints = null;

                return false;
            }
        }
        #endregion Méthodes privées

    }
    #endregion FormBudgetAnalysisManager
}
