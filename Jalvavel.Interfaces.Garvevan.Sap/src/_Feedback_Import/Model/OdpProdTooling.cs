/*
 * Holds a tooling name and its percent produced, which stays 0 until Model.AddInOdpList calls
 * SetProduced and is then stored as given, even above 100.
 */
using System.Diagnostics;

namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
	[DebuggerDisplay("Name={this.Name} [{this.PercentProduced}%]")]
    public class OdpProdTooling
    {
        #region Properties
        /// <summary>
        /// Nesting.GetCuttingWorkstation matches these as case-insensitive substrings of Name.
        /// </summary>
        public static readonly string[] CuttingToolingNames =
            new string[] 
            { 
                "ZUSCHN. Mefisto Airstream",
                "ZUSCHN. Mefisto L5",
                "ZUSCHN.",
            };

        private string name;
        private double percentProduced;

        public string Name
        {
            get { return this.name; }
        }

        public double PercentProduced 
        {
            get { return this.percentProduced; }
        }

        #endregion 
        public OdpProdTooling(string name)
        {
            this.name = name;
        }


		public void SetProduced(double percent)
		{
			this.percentProduced = percent;
		}

    }
}
