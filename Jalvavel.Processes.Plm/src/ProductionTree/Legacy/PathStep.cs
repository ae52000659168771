/*
 * Carries five settable integer properties with no validation or other logic.
 */
namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    class PathStep
    {
        public int WsId { get; set; }

        public int WayNum { get; set; }

        public int WayLevel { get; set; }

        public int PassThrue { get; set; }

        public int Obgl { get; set; }
    }
}
