using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Jalvavel.Interfaces.Bravedex.ExportDivalto;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Plm.Pni;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The loader finds the feedback export link; building it stops at its constructor's first line, the licence manager
    // (VelviLor.Manager, over the missing native Sentinel library). Its run then reads the production status report through
    // 082's PsrCreator (from the database), whose bar names and columns (CpsPsr) and the export's own codes (MachineName,
    // DataEtEnum, DataSqlDataEtEnum) did not come: it stops there. The tests run what the export rests on: its date screen,
    // the lines it writes, the day's time split over the HDX projects and the DSTV code PsrCreator gives a bar's profile.
    public class BravedexExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Bravedex.ExportDivalto";

        [Fact]
        public void The_loader_finds_the_feedback_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal(typeof(Export).FullName, item.TypeObject.FullName);

            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order under Mono, so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            Assert.IsType<TypeInitializationException>(Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject)).InnerException);
        }

        [Fact]
        public void A_bars_profile_category_gets_its_dstv_code_and_an_unknown_code_is_refused()
        {
            // PsrCreator codes each bar from its profile's category: DstvConverter's DSTV letter, then 082's Pni Extensions.
            Assert.Equal(DstvProgarlaVel.I, DstvConverter.ConvertPrf_CAM_TO_DSTV(Profile_Category.B).ToDstvProgarlaVel());
            Assert.Equal(DstvProgarlaVel.L, DstvConverter.ConvertPrf_CAM_TO_DSTV(Profile_Category.L).ToDstvProgarlaVel());
            Assert.Equal(DstvProgarlaVel.SO, DstvConverter.ConvertPrf_CAM_TO_DSTV(Profile_Category.Null).ToDstvProgarlaVel());
            Assert.Equal(DstvProfil.PRF_RU, DstvProgarlaVel.RU.ToDstvProfile());
            Assert.Throws<Exception>(() => DstvProfil.PRF_UNKNOW.ToDstvProgarlaVel());
        }
        [Fact]
        public void The_date_screen_answers_ok_with_the_chosen_range()
        {
            using (var manager = new FormExportManager())
            {
                manager.Load();
                manager.Form.DateFrom.Value = new DateTime(2025, 7, 1);
                manager.Form.DateTo.Value = new DateTime(2025, 7, 3);
                manager.Form.Shown += (s, e) => manager.Form.btnOk.RaiseClick();

                Assert.Equal(DialogResult.OK, manager.ShowDialog());
                Assert.Equal(new DateTime(2025, 7, 1), manager.DateStart.Date);
                Assert.Equal(new DateTime(2025, 7, 3), manager.DateEnd.Date);
            }
        }

        [Fact]
        public void A_line_joins_day_operator_duration_name_code_and_section_and_needs_a_code_and_an_operator()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var element = new ExportObjElement
                {
                    OperationDate = new DateTime(2025, 7, 3, 10, 20, 0),
                    OperatorName = "dupont",
                    Duration = 131,
                    DataName = "P1-D1",
                    DataCode = "C1",
                    Section = "M FAB"
                };
                Assert.True(element.IsValid());
                Assert.Equal("2025-07-03|$|DUPONT|$|131.00|$|P1-D1|$|C1|$|M FAB", element.ToString());

                element.DataCode = "0";
                Assert.False(element.IsValid());
                element.DataCode = "C1";
                element.OperatorName = string.Empty;
                Assert.False(element.IsValid());
                Assert.Equal("Operatore non definito.", element.GetInvalidDataDescription());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void An_invalid_lines_data_is_named_a_model_code_by_default_and_a_project_code_otherwise()
        {
            var element = new ExportObjElement { OperatorName = "dupont", DataName = "P1-D1" };
            Assert.Equal("Codice modello: P1-D1", element.GetInvalidDataDescription());
            element.DataType = false;
            Assert.Equal("Codice di progetto: P1-D1", element.GetInvalidDataDescription());
        }

        [Fact]
        public void An_operators_time_is_split_over_the_days_projects_by_their_shares()
        {
            var division = new ExportObjProRataDivision();
            // Two bars of the same day: 8 h over quantities 3 and 1, then 2 h for the second project alone.
            division.BeginProcedure(new DateTime(2025, 7, 3, 8, 0, 0), 8);
            division.AddProject("P1", "D1", 3);
            division.AddProject("P2", "D2", 1);
            Assert.True(division.EndProcedure());
            division.BeginProcedure(new DateTime(2025, 7, 3, 14, 0, 0), 2);
            division.AddProject("P2", "D2", 1);
            Assert.True(division.EndProcedure());
            // No project: nothing to spread.
            division.BeginProcedure(new DateTime(2025, 7, 3, 16, 0, 0), 4);
            Assert.False(division.EndProcedure());

            Dictionary<string, double> split = division.GetProRata4Operator(new DateTime(2025, 7, 3, 9, 30, 0), 5);

            Assert.Equal(2, split.Count);
            Assert.Equal(3, split["P1|$|D1"]);
            Assert.Equal(2, split["P2|$|D2"]);
            Assert.Empty(division.GetProRata4Operator(new DateTime(2025, 7, 4), 5));
        }
    }
}
