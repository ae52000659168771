// The process of another version that Jalvavel.Forms.Base's translation screen (112 FormTradManager) runs in a process window to
// import the translation files of a folder; no part held it. It runs TradFile.Import with the folder and user it is given, as
// FormTradManager's export runs TradFile.Export. Its name is chosen (the class's own).
namespace Jalvavel.Processes.Base.Trad
{
    public class TradFileImportProcessArgs
    {
        public int? UserId { get; set; }

        public string FolderPath { get; set; }
    }

    public class TradFileImportProcess : ApplicationProcess<TradFileImportProcessArgs, object>
    {
        public override string Name => nameof(TradFileImportProcess);

        protected override void OnRun(RunParam<TradFileImportProcessArgs, object> param)
        {
            TradFile.Import(param.Args.FolderPath, null, null, param.Args.UserId).GetAwaiter().GetResult();
        }
    }
}
