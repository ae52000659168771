/*
 * Holds one part's values for a line of the info file. The part constructor fills them from the
 * part's project, contract, profile, material and first assembly. The default constructor only
 * sets the nature to N/A.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Base;
using System.Linq;
namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    public class InfoFileRow
    {
        private string fileName;
        private string name;
        private string project;
        private int quantity;
        private string nature;
        private double thickness;
        private string material;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Project
        {
            get { return project; }
            set { project = value; }
        }
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        public string Nature
        {
            get { return nature; }
            set { nature = value; }
        }
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }
        public string Material
        {
            get { return material; }
            set { material = value; }
        }

        #region Constructeurs

        public InfoFileRow()
        {
            nature = "N/A";
        }
        public InfoFileRow(Part part)
        {
            string projectName = part.GetProject().Name;
            // The contract name becomes the project only when the Contract parameter is set and
            // the part has a contract. Otherwise the project name is used.
            if (Param.Contract && part.GetContract() != null)
                project = part.GetContract().Name;
            else
                project = projectName;

            nature = "135";
            thickness = part.GetProfile().GetThickness();
            // For a project named Alpha and a part named P10 this gives AP10. Characters not
            // allowed in file names are then replaced by an underscore.
            fileName = string.Concat(projectName[0].ToString(), part.Name);
            fileName = ValvoNia.Base.Tools.StringFunctions.ReplaceInvalidFileChars(fileName, "_");
            // The format drops trailing zeros. Project abc with thickness 2.5 gives ABC-2.5, and
            // with 3.0 gives ABC-3.
            name = string.Format("{0}-{1:#.##}", projectName.ToUpper(), thickness);
            // The quantity comes only from the first of the part's assemblies.
            quantity = part.Assemblies.FirstOrDefault().Quantity;
            material = part.GetMaterial().Name;


        }

        #endregion

        #region Methodes

        /// <summary>
        /// Uses the same #.## format as the name, so 1.256 gives 1.26 and 4.0 gives 4.
        /// </summary>
        public string GetThicknessText()
        {
            return string.Format("{0:#.##}", thickness);
        }

        #endregion
    }
}
