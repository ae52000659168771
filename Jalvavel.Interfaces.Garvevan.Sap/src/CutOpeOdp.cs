/*
 * Holds two string values, Aufnr and Vornr, as plain get/set properties over private fields, with
 * no checks.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal class CutOpeOdp
    {
        private string aufnr;
        private string vornr;
        internal string Aufnr
        {
            get { return aufnr; }
            set { aufnr = value; }
        }
        internal string Vornr
        {
            get { return vornr; }
            set { vornr = value; }
        }
    }
}
