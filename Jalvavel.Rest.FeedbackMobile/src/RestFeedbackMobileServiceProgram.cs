/*
 * Entry point for the service executable: Main builds the program object and runs it with the
 * command-line arguments, and the program supplies the service name, the flags and a factory for
 * the service app. Its constructor wires three path lookups in the plate helper to the Solrozo
 * path helper.
 */
using ValvoNia.Base.Tools;
using TeldaRia;
using Core = ValvoNia;

namespace Jalvavel.Rest.FeedbackMobile
{
    using System.Runtime.CompilerServices;

    internal static class Program
    {
        private static void Main(string[] args)
        {
            RestFeedBackMobileServiceProgram program = new RestFeedBackMobileServiceProgram();
            program.Run(args);
        }
    }

    internal sealed class RestFeedBackMobileServiceProgram: BaseServiceProgram<RestFeedbackMobileServiceApp>
    {
        public override bool UseSpWin32
        {
            get
            {
                return true;
            }
        }

        public override string ServiceName
        {
            get
            {
                return "SpRestAPIService";
            }
        }


        public override bool CheckReccurencyTask
        {
            get
            {
                return true;
            }
        }

        public RestFeedBackMobileServiceProgram() : base()
        {
            // Each handler fills the event's Path from its Guid, its company id and a file or MEF
            // id, so path lookups raised later resolve through these helpers.
            ValvoNia.Base.PlateHelper.GetEmfPartPathEvent += (e) => { e.Path = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetEmfPartPath(e.Guid, e.MefId, e.CpyId); };
            ValvoNia.Base.PlateHelper.GetFirstValidEmfOffcutFilePathEvent += (e) => { e.Path = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetFirstValidEmfOffcutFilePath(e.Guid, e.FileName, e.CpyId); };
            ValvoNia.Base.PlateHelper.GetEmfPlateNestingPathEvent += (e) => { e.Path = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetEmfPlateNestingPath(e.Guid, e.MefId, e.CpyId); };
        }

        /// <summary>
        /// Creates the service app from the address and port given by the base.
        /// </summary>
        protected override RestFeedbackMobileServiceApp GetNewServiceApp(Core.Base.Tools.IPAddress ipAddress, int PortNumber)
        {
            return new RestFeedbackMobileServiceApp(ipAddress, PortNumber);
        }
    }
}
