using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa;
using ElnoRa.Link;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Enums;
using Xunit;
using BaseLog = ValvoNia.Base.Log;

namespace Jalvavel.Forms.Plm.Tests
{
    // The Import folder's objects: the CAM import log Import_Log, which the affair screen's archive import opens as a
    // function (Function_Form.CreateUserControl with the link's id, then reads its contract and project elements), its CAM
    // link manager LinkManagerCam and the GED import it runs on a result's document descriptions (082's GedImportProcess).
    public class ImportObjectsTests
    {
        private sealed class Result : LinkImportResult { }

        // A failing import is reported and not rethrown: here the link cannot be read (the connection string is made of
        // hidden strings), Import_Log hands that failure to the message box, which logs it first; under Mono the box then
        // stops at its GetActiveWindow call into user32, and that, not the link's failure, is what leaves.
        [Fact]
        public void Import_log_opened_as_a_function_reports_a_failing_import_without_rethrowing_it()
        {
            var fatal = new List<string>();
            SetListeners(new BaseLog.SynchronizedTraceListener((m, mod, v) => { }), new BaseLog.SynchronizedTraceListener((m, mod, v) => { lock (fatal) fatal.Add(m); }));
            try
            {
                var function = new Function_Form(new ValvoNia.Base.Function { TypeFunction = typeof(Import_Log) });
                function.SetParameterFunction(5);

                Exception stop = Record.Exception(() => function.CreateUserControl());
                string[] logged;
                lock (fatal) logged = fatal.ToArray();

                Assert.IsType<EntryPointNotFoundException>(stop);
                Assert.Contains(logged, m => m.Contains("System.TypeInitializationException: The type initializer for 'Table' threw"));
                Assert.Contains(logged, m => m.Contains("Import_Log..ctor") && m.Contains("LinkManagerCam..ctor"));
            }
            finally
            {
                SetListeners(null, null);
            }
        }

        private static void SetListeners(BaseLog.SynchronizedTraceListener others, BaseLog.SynchronizedTraceListener fatal)
        {
            BaseLog.SetTraceListener(others);
            BaseLog.SetDebugListener(others);
            BaseLog.SetInformationListener(others);
            BaseLog.SetWarningListener(others);
            BaseLog.SetErrorListener(others);
            BaseLog.SetFatalListener(fatal);
        }

        // A result that carries GED descriptions goes to the document import only, and the link manager returns even
        // when the list is empty: it neither reads its link (none is set here) nor opens the config log.
        [Fact]
        public void A_result_with_an_empty_ged_list_returns_before_the_config_log()
        {
            var manager = (LinkManagerCam)FormatterServices.GetUninitializedObject(typeof(LinkManagerCam));
            MethodInfo import = typeof(LinkManagerCam).GetMethod("Import", BindingFlags.Instance | BindingFlags.NonPublic);

            import.Invoke(manager, new object[] { new Result { GedDescription = new List<GedImportDescription>() }, false });

            Assert.Null(manager.ContractElement);
            Assert.Null(manager.ProjectElement);
        }

        // The GED import groups its descriptions by level, element and path: a path repeated on the same element counts
        // once. The document store is an existing folder here (else each batch opens a "not accessible" box); the
        // element's documents cannot be read (the query texts are hidden strings), so each batch is stored as 0 ok.
        [Fact]
        public void Ged_import_counts_a_path_repeated_on_one_element_once()
        {
            string first = Path.GetTempFileName(), second = Path.GetTempFileName();
            string store = ValvoNia.Base.Param.ElectronicDocumentManagementFolder;
            ValvoNia.Base.Param.ElectronicDocumentManagementFolder = Path.GetTempPath();
            try
            {
                var lines = new List<string>();
                using (var process = new GedImportProcess())
                {
                    process.Log += (s, e) => lines.Add(e.Message);
                    process.Run(new List<GedImportDescription>
                    {
                        new GedImportDescription(Level.COMPANY, 7, first, ""),
                        new GedImportDescription(Level.COMPANY, 7, first, "again"),
                        new GedImportDescription(Level.COMPANY, 7, second, ""),
                        new GedImportDescription(Level.COMPANY, 8, first, ""),
                    });
                }

                Assert.Contains(lines, l => l.EndsWith(" - 0 ok / 3 :"));
            }
            finally
            {
                ValvoNia.Base.Param.ElectronicDocumentManagementFolder = store;
                File.Delete(first);
                File.Delete(second);
            }
        }
    }
}
