using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Data.Services.Client;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Garvevan.Sap;
using SapExport = Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport;
using SapFeedback = Jalvavel.Interfaces.Garvevan.Sap.FeedbackImport;
using SapChar = Jalvavel.Interfaces.Garvevan.Sap.Char;
using SapOdP = Jalvavel.Interfaces.Garvevan.Sap.OdPImport;
using SapJob = Jalvavel.Interfaces.Garvevan.Sap.FabJobExport;
using SapStock = Jalvavel.Interfaces.Garvevan.Sap.StockImport;
using StockChar = Jalvavel.Interfaces.Garvevan.Sap20180615.StockChar;
using SapStockItem = Jalvavel.Interfaces.Garvevan.Sap.Stock;
using System.Windows.Forms;
using NormeLin.Plm.Neststk;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The five links of 057 (the production-order and stock imports, the feedback import and export, the job export) are in.
    // Their runs ask SAP and the PLM database, so here the loader builds them, the links' options are written and read back
    // as the program stores them, and the production-order mapper, the CAM builder and the stock mapper run on small inputs,
    // as the imports hand them on. The SAP client and the connection control's test are in
    // (GarvevanSapClientTests). These tests also run the rules the jobs rest on that are built: the piece code the package
    // feedback takes its workshop and position from, and the quantities the feedback import counts per production order.
    public class GarvevanSapTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Garvevan.Sap";

        [Fact]
        public void The_loader_finds_the_order_import_and_the_feedback_import_whose_options_are_written_and_read_back()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject odp = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(SapOdP.Import).FullName, odp.TypeObject.FullName);
            // Building it stops under Mono at its progress form (user32 GetActiveWindow).
            Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(odp.TypeObject, true)));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1));
            Assert.Equal(typeof(SapFeedback.Import).FullName, item.TypeObject.FullName);
            // Building it stops at the licence manager, as for the other feedback imports here.
            Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));

            var import = (SapFeedback.Import)FormatterServices.GetUninitializedObject(item.TypeObject);
            import.SetOptions(new SapFeedback.ImportOptions { Division = "D100", TimeStamp = new DateTime(2024, 5, 6, 7, 8, 9) });
            var reloaded = (SapFeedback.Import)FormatterServices.GetUninitializedObject(item.TypeObject);
            reloaded.DeserializeOptions(import.SerializeOptions());
            var options = Assert.IsType<SapFeedback.ImportOptions>(reloaded.GetOptions());
            Assert.Equal("D100", options.Division);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), options.TimeStamp);
            Assert.NotNull(options.ConnectionOptions);

            // Options of another link are refused; unreadable text gives fresh options.
            Assert.Throws<ArgumentOutOfRangeException>(() => reloaded.SetOptions(new SapExport.ExportOptions()));
            reloaded.DeserializeOptions("<not options/>");
            Assert.Null(((SapFeedback.ImportOptions)reloaded.GetOptions()).Division);
        }

        [Fact]
        public void The_package_feedback_export_keeps_its_options_and_refuses_to_run_without_a_link()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal(typeof(SapExport.Export).FullName, item.TypeObject.FullName);
            // Building it stops at the licence manager, as for the feedback import.
            Assert.NotNull(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));

            var export = (SapExport.Export)FormatterServices.GetUninitializedObject(item.TypeObject);
            export.SetOptions(new SapExport.ExportOptions { Division = "D100", ConnectionOptions = new SapHUConnectionOptions { SapMachine = "127.0.0.1" } });
            var reloaded = (SapExport.Export)FormatterServices.GetUninitializedObject(item.TypeObject);
            reloaded.DeserializeOptions(export.SerializeOptions());
            var options = Assert.IsType<SapExport.ExportOptions>(reloaded.GetOptions());
            Assert.Equal("D100", options.Division);
            Assert.Equal("127.0.0.1", options.ConnectionOptions.SapMachine);

            // With no licence information the check passes (the program's rule), and a run without link data is refused.
            Assert.Throws<ArgumentNullException>(() => reloaded.Run(null, null, null, null));
        }

        [Fact]
        public void The_job_export_keeps_its_work_center_map_and_logs_a_refused_licence()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1));
            Assert.Equal(typeof(SapJob.Export).FullName, item.TypeObject.FullName);
            // Building it stops at the licence manager, as for the feedback links.
            Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));
            var export = (SapJob.Export)FormatterServices.GetUninitializedObject(item.TypeObject);
            var map = new SapJob.WorkStationCenter { WsId = 4, WsName = "SAW 4", ClName = "CL04" };
            export.SetOptions(new SapJob.ExportOptions { Division = "D100", MachineEquiv = new List<SapJob.WorkStationCenter> { map } });
            var reloaded = (SapJob.Export)FormatterServices.GetUninitializedObject(item.TypeObject);
            reloaded.DeserializeOptions(export.SerializeOptions());
            var options = Assert.IsType<SapJob.ExportOptions>(reloaded.GetOptions());
            Assert.Equal("CL04", options.WsToSapCL(4));
            Assert.Null(options.WsToSapCL(5));

            // No licence here: the run logs the refusal and still ends the progress.
            var threading = new LogThreading();
            reloaded.Run(null, threading, null, null);
            Assert.IsType<VelviLor.ProtectException>(Assert.Single(threading.Errors));
            Assert.Equal(100, threading.Progress);
        }

        [Fact]
        public void The_stock_import_maps_a_stock_item_into_free_and_ordered_rows_and_a_disc_in_inches_into_a_round_plate()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1));
            Assert.Equal(typeof(SapStock.Import).FullName, item.TypeObject.FullName);

            // 12 on hand, 2 reserved, 3 on order: a free row of 10 and an ordered row of 3.
            var bar = new SapStockItem { Werks = "P1", Matnr = "MSTR", Chart = "HE200A S355", StockItemCode = "ST1", StockBase = 12, StockZimp = 2, StockOda = 3, PrfId = 7, MatId = 9 };
            bar.StockToStockCharNav.Add(StockCharOf("MS_LUNGH", "MM", 6000));
            List<NestDorrevikImp> rows = StockMapper.MapStock(bar, NestingType.Barre, null);
            Assert.Equal(2, rows.Count);
            Assert.Equal(new object[] { 2, 10m, "AST1", 6000.0 }, new[] { rows[0].NST_TYP, rows[0].NST_QTY, rows[0].NST_CLEIMP, rows[0].NST_LEN });
            Assert.Equal(new object[] { 1, 3m, "CST1" }, new[] { rows[1].NST_TYP, rows[1].NST_QTY, rows[1].NST_CLEIMP });

            // A plate-cutting disc of 2 in diameter and 10 mm thickness: length holds the diameter, width the thickness,
            // and it gets a round outline (type 3).
            var disc = new SapStockItem { Chart = "D2", StockItemCode = "ST2", StockBase = 1 };
            disc.StockToStockCharNav.Add(StockCharOf("MS_LUNGH", "MM", 0));
            disc.StockToStockCharNav.Add(StockCharOf("MS_DIAMEST_LA", "IN", 2));
            disc.StockToStockCharNav.Add(StockCharOf("MS_SPESS_LA", "MM", 10));
            NestDorrevikImp round = Assert.Single(StockMapper.MapStock(disc, NestingType.Cutting, null));
            Assert.Equal(new object[] { 3, 50.8, 10.0 }, new[] { round.NST_TYP, round.NST_LEN, round.NST_WDT });
            Assert.Single(round.Contours);

            // A length with no unit it knows gives nothing.
            var unknown = new SapStockItem { Chart = "X", StockItemCode = "ST3", StockBase = 1 };
            unknown.StockToStockCharNav.Add(StockCharOf("MS_LUNGH", "FT", 1));
            Assert.Null(StockMapper.MapStock(unknown, NestingType.Barre, null));
        }

        private static StockChar StockCharOf(string name, string unit, double value)
        {
            // Through the fields: the setters name the property by a hidden string, which cannot be read here.
            var c = new StockChar();
            foreach (var (field, v) in new (string, object)[] { ("_Atnam", name), ("_Dimen", unit), ("_Atflv", value) })
                typeof(StockChar).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, v);
            return c;
        }

        /// <summary>Keeps what an export logs and its last progress, without showing a window.</summary>
        private sealed class LogThreading : IExportThreadingManager
        {
            public readonly List<Exception> Errors = new List<Exception>();
            public int Progress;
            public bool CancellationPending => false;
            public bool CanLog => true;
            public Control Control => null;
            public bool LogEnabled { get; set; }
            public bool WorkerReportsProgress => true;
            public void AddLogMessage(string message) { }
            public void AddLogMessage(Exception exception) { Errors.Add(exception); }
            public void ReportProgress(int percentProgress) { Progress = percentProgress; }
            public void SetExportName(string exportName, bool reportProgress) { }
            public void ShowLog(bool autoclose) { }
            public void InvokMethod(MethodInvoker methodInvoker) { }
        }

        [Fact]
        public void The_order_mapper_reads_a_beam_profile_and_a_plate_s_sizes_from_the_order_s_characteristics()
        {
            SpProfile beam = Map<SpProfile>("MapProfile", Chars("MSTR", ("MS_PROFILO_TR", "HE", 0), ("MS_DESIGN_TR", "200A", 0),
                ("MS_H_TR", null, 190), ("MS_B_TR", null, 200), ("MS_TW_TR", null, 6.5), ("MS_TF_TR", null, 10)));
            Assert.Equal(SapProfileClass.MSTR, beam.ProfileClass);
            Assert.True(beam.IsComplete);
            Assert.Equal("HE200A", beam.Name);
            Assert.Equal(6.5, beam.A);
            Assert.Equal(10, beam.E);
            // Without its flange thickness the beam is incomplete and takes the placeholder name.
            Assert.Equal("<SPSNEW>", Map<SpProfile>("MapProfile", Chars("MSTR", ("MS_PROFILO_TR", "HE", 0), ("MS_H_TR", null, 190))).Name);

            var plate = new SpProfile { ProfileClass = SapProfileClass.MSLA };
            SpDimensions sizes = Map<SpDimensions>("MapDimensions", plate,
                Chars("MSLA", ("MS_PROD_LA", "PLO", 0), ("MS_LUNGH", null, 1200), ("MS_LARG_LA", null, 300)));
            Assert.Equal(SapPlateShapes.Piastra, sizes.PlateShape);
            Assert.Equal(1200, sizes.Lenght);
            Assert.Equal(300, sizes.Width);
            // A negative width, or a shape code it does not know, gives no sizes.
            Assert.Null(Map<SpDimensions>("MapDimensions", plate, Chars("MSLA", ("MS_PROD_LA", "PLO", 0), ("MS_LARG_LA", null, -5))));
            Assert.Null(Map<SpDimensions>("MapDimensions", plate, Chars("MSLA", ("MS_PROD_LA", "XYZ", 0))));
        }

        [Fact]
        public void The_order_mapper_keeps_a_numeric_characteristic_as_a_number_and_a_text_one_as_text()
        {
            var chars = new DataServiceCollection<SapChar>(null, TrackingMode.None)
            {
                SapChar.CreateChar("1000123", "0010", "MS_Jx_TR", "MSTR", "", "NUM", "MS_Jx_TR", "", null, 1234),
                SapChar.CreateChar("1000123", "0010", "MS_NORMA_TR", "MSTR", "", "CHAR", "MS_NORMA_TR", "", "EN 10025", 0),
            };

            SpProfile beam = Map<SpProfile>("MapProfile", chars);

            SpCharacteristic inertia = Assert.Single(beam.Characteristics, c => c.Name == "MS_Jx_TR");
            Assert.Equal(CharacteristicDataType.Numeric, inertia.Type);
            Assert.Equal(1234, inertia.NumericValue);
            SpCharacteristic norm = Assert.Single(beam.Characteristics, c => c.Name == "MS_NORMA_TR");
            Assert.Equal(CharacteristicDataType.Alpha, norm.Type);
            Assert.Equal("EN 10025", norm.StringValue);
        }

        [Fact]
        public void The_order_import_turns_a_mapped_order_into_a_model_with_one_part_item_per_unit()
        {
            var disc = new SpProfile { ProfileClass = SapProfileClass.MSLA, SectionType = ValvoNia.Cad.Cam3D.SectionType.Plate, A = 10, Name = "PL10", IsComplete = true };
            var part = new SpPart
            {
                PartMark = "P1",
                PartCode = new SpPartCode("10", "1000123", "W1", "S355"),
                Profile = disc,
                Dimensions = new SpDimensions { PlateShape = SapPlateShapes.Disco, OuterDiameter = 200, Lenght = 150 },
            };
            part.OdPs.Add(new SpPartOdP { Odp = "1000123", OdpQty = 2, ChildrenInheritedQty = 1 });
            var project = new SpProject { ProjectName = "K100", ProjectEndDate = "2024-05-06", Customer = new SpCustomer { ClientCode = "C1" } };
            project.Parts.Add(part);

            using (var builder = new Cam3DBuilder())
            {
                builder.Build(new List<SpProject> { project }, new List<SpCustomer> { project.Customer }, new List<SpProfile> { disc }, new List<SpMaterial>());
                var model = builder.ResultingCam3D.ProjectStructure;

                Assert.Equal("K100", Assert.Single(model.Projects).Name);
                Assert.Equal("104647", Assert.Single(model.Drawings).Name);
                Assert.Equal("1000123", Assert.Single(model.Assemblies).Name);
                var built = Assert.Single(model.Parts);
                Assert.Equal("10_1000123_W1_S355", built.Code);
                // two units of the order and one its children inherit
                Assert.Equal(3, built.PartItems.Count);
                // a disc's plate takes its diameter where the length is shorter
                var item = Assert.Single(builder.ResultingCam3D.ProfileItems.PartProfileItems);
                Assert.Equal(200, item.Length);
                Assert.Equal(200, item.Width);
            }
        }

        [Fact]
        public void The_order_mapper_names_a_beam_grade_from_its_quality_and_resilience_codes()
        {
            SpMaterial grade = Map<SpMaterial>("MapMSTRGrade", Chars("MSTR", ("MS_QUALITA_TR", "S275", 0), ("MS_RESIL_TR", "KW6", 0)));
            Assert.Equal("Fe 430 C FF20 C CORTEN", grade.Name);
            Assert.Equal("Fe 360 B FN-45 C", Map<SpMaterial>("MapMSTRGrade", Chars("MSTR", ("MS_QUALITA_TR", "S235", 0), ("MS_RESIL_TR", "MT", 0))).Name);
        }

        private static DataServiceCollection<SapChar> Chars(string profileClass, params (string Name, string Text, double Number)[] values)
        {
            var chars = new DataServiceCollection<SapChar>(null, TrackingMode.None);
            foreach (var v in values)
                chars.Add(SapChar.CreateChar("1000123", "0010", v.Name, profileClass, "", "", v.Name, "", v.Text, v.Number));
            return chars;
        }

        private static T Map<T>(string method, params object[] args)
        {
            return (T)typeof(OdPMapper).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void A_program_that_cannot_undo_a_line_redoes_the_lines_it_had_already_undone()
        {
            var log = new List<string>();
            var program = new SapProgram(null, null)
            {
                new SapProgramLine(new LoggedStep("A", log)),
                new SapProgramLine(new LoggedStep("B", log, undoFails: true)),
                new SapProgramLine(new LoggedStep("C", log)),
            };
            Assert.True(program.Run());
            log.Clear();

            Assert.False(program.Revert(null));

            // C is undone, B cannot be, so C is done again; A was never undone and is left alone.
            Assert.Equal(new[] { "undo C", "undo B", "run C" }, log);
        }

        /// <summary>A transaction that only notes its runs and undos.</summary>
        private sealed class LoggedStep : SapTransaction
        {
            private readonly string name;
            private readonly List<string> log;
            private readonly bool undoFails;

            public LoggedStep(string name, List<string> log, bool undoFails = false) : base(() => new object())
            {
                this.name = name;
                this.log = log;
                this.undoFails = undoFails;
            }

            internal override string DebuggerDisplay => this.name;
            internal override string HumanReadableSummary => this.name;
            internal override string HumanReadableError => this.name;
            internal override string HumanReadableResult => this.name;
            internal override bool ResultExpected => false;

            internal override string Run(SapHelper sapHelper)
            {
                this.log.Add("run " + this.name);
                return this.name;
            }

            internal override bool Revert(SapHelper sapHelper, string result)
            {
                this.log.Add("undo " + this.name);
                return !this.undoFails;
            }
        }

        [Fact]
        public void A_piece_code_splits_into_position_order_workshop_and_material_and_empty_segments_are_dropped()
        {
            SpPartCode code = SpPartCode.FromPceCod(" 42_1000123_W1_S355 ");
            Assert.Equal("42", code.Position);
            Assert.Equal("1000123", code.OdP);
            Assert.Equal("W1", code.Workshop);
            Assert.Equal("S355", code.Material);

            SpPartCode shifted = SpPartCode.FromPceCod("P1__W");
            Assert.Equal("W", shifted.OdP);
            Assert.Null(shifted.Workshop);
            Assert.Equal("P1_W__", shifted.ToString());
        }

        [Fact]
        public void A_produced_total_already_booked_partly_as_faulty_is_not_booked_again()
        {
            var data = new NormeLin.SP_DataTable();
            data.Columns.Add("MOI_ODP", typeof(int));
            data.Columns.Add("MOI_WS", typeof(string));
            data.Columns.Add("MOI_QTY", typeof(int));
            data.Columns.Add("MOI_QTY_ERR", typeof(int));
            data.Rows.Add(1000123, "SAW", 4, 2);
            var flags = new GarvevanOdpImpFlag_Table(data);
            var manual = new NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Table();
            MethodInfo book = typeof(SapFeedback.Import).GetMethod("TryFeedbackQuantity", BindingFlags.NonPublic | BindingFlags.Static);
            object part = Enum.ToObject(typeof(SapFeedback.Import).GetNestedType("FeedbackTyp", BindingFlags.NonPublic), 1);

            // 6 produced so far, 4 of them booked and 2 faulty: nothing is new.
            book.Invoke(null, new object[] { 6, null, 1000123, flags, manual, part, 7 });
            Assert.Equal(new object[] { 4, 2 }, new[] { data.Rows[0]["MOI_QTY"], data.Rows[0]["MOI_QTY_ERR"] });

            // 2 more produced, with no manual row to take them: they are faulty.
            book.Invoke(null, new object[] { 8, null, 1000123, flags, manual, part, 7 });
            Assert.Equal(new object[] { 4, 4 }, new[] { data.Rows[0]["MOI_QTY"], data.Rows[0]["MOI_QTY_ERR"] });
        }

        [Fact]
        public void The_import_flag_counts_good_and_faulty_quantities_from_an_empty_row()
        {
            var table = new DataTable();
            foreach (string column in new[] { "MOI_ODP", "MOI_WS", "MOI_QTY", "MOI_QTY_ERR" })
                table.Columns.Add(column);
            var row = new GarvevanOdpImpFlag_Row(table);

            row.IncrementQuantity(3);
            row.IncrementQuantity(2);
            row.IncrementErrorQuantity(1);

            Assert.Equal("5", row.MOI_QTY.ToString());
            Assert.Equal("1", row.MOI_QTY_ERR.ToString());
        }
    }
}
