using System;

namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Définition des lignes d'entête d'un fichier de profilé
    /// </summary>
    public class Header : IMultiLineBlock
    {
        /// <summary>
        /// Caractère de séparation des informations entre les entêtes et les messages de fin
        /// </summary>
        public const char HeaderSeparator = '|';

        private string projectName;
        private string partName;
        private string materialName;
        private IProfile profile;
        private double length;
        private double width;

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }
        public string PartName
        {
            get { return partName; }
            set { partName = value; }
        }
        public string MaterialName
        {
            get { return materialName; }
            set { materialName = value; }
        }
        public IProfile Profile
        {
            get { return profile; }
            set { profile = value; }
        }
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public Header()
        { }

        /// <summary>
        /// Reads header lines in order. An empty array leaves every field unset.
        /// </summary>
        public void Read(string[] headerLineList)
        {
            //line1 = nom de projet, nom de pièce 
            if (headerLineList.Length <= 0)
            {
                return;
            }

            // Runs of spaces are collapsed before splitting. With three fields the first one is
            // skipped; with two, project and part are taken as they stand; any other count leaves
            // both unset.
            var line1List = ValvoNia.Base.Tools.StringFunctions.RemoveMultiSpace(headerLineList[0]).Split(new char[] { ' ' });

            if (line1List.Length == 3)
            {
                this.ProjectName = line1List[1];
                this.PartName = line1List[2];
            }
            else if (line1List.Length == 2)
            {
                this.ProjectName = line1List[0];
                this.PartName = line1List[1];
            }

            //line2 = profile, matière première 
            //Seules les positions 0 & 1 sont utiles
            if (headerLineList.Length > 1)
            {
                var line2List = ValvoNia.Base.Tools.StringFunctions.RemoveMultiSpace(headerLineList[1]).Split(new char[] { ' ' });

                // Two fields mean an angle profile and its material. The profile constructor
                // throws if the first field does not start with 'L'.
                if (line2List.Length == 2)
                {
                    this.profile = new AngleProfile(line2List[0]);
                    this.MaterialName = line2List[1];
                    return;//ce n'est pas le meilleur raccourçi mais j'avais pas de meilleur idée ds l'immédiat.
                }
                // Three fields mean a plate. Thickness stays at 0 and the material is not read.
                if (line2List.Length == 3)
                {
                    this.profile = new PlateProfile();
                }
            }
        }


    }
}
