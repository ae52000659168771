/*
 * Holds one category's name and description, read from CAM header fields or from 3D base data.
 * SetInRow writes them to either a project or an assembly category row. Equality compares the name
 * only.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base.Assembly_Category;
using NormeLin.Base.Project_Category;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Category_Import : IEquatable<Category_Import>
    {
        #region PROPERTY
        public bool IsAssembly { get; private set; } = false;

        public string COM_CAT_NAM { get; private set; } = string.Empty;

        public string COM_CAT_DES { get; private set; } = string.Empty;
        #endregion PROPERTY

        #region CONSTRUCTION
        public Category_Import(string catNam) => COM_CAT_NAM = catNam;

        /// <summary>
        /// Selects which CAM header key SetWithCam reads: COM_CAT1, COM_CAT2 or ASS_CAT1.
        /// </summary>
        public enum CategoryDestination
        {
            Project,
            Drawing,
            Assembly
        }
        #endregion CONSTRUCTION

        #region FUNCTION
        /// <summary>
        /// Both fields must be null or empty; a description alone makes the category non-empty.
        /// </summary>
        public bool CategoryIsEmpty()
        {
            return string.IsNullOrEmpty(COM_CAT_NAM) &&
                string.IsNullOrEmpty(COM_CAT_DES);
        }
        public void SetWithCam(CCam cam, 
            CategoryDestination destCat = CategoryDestination.Project)
        {
            // Reset first, so an instance reused after an Assembly call does not keep IsAssembly
            // true for Project or Drawing.
            IsAssembly = false;
            switch (destCat)
            {
                case CategoryDestination.Project:
                    // The CAM path sets only the name, so COM_CAT_DES keeps its initial or earlier
                    // value.
                    COM_CAT_NAM = cam.ReadHead("COM_CAT1", 31);
                    break;
                case CategoryDestination.Drawing:
                    COM_CAT_NAM = cam.ReadHead("COM_CAT2", 31);
                    break;
                case CategoryDestination.Assembly:
                    IsAssembly = true;
                    COM_CAT_NAM = cam.ReadHead("ASS_CAT1", 31);
                    break;
            }
        }
        public void SetWithCam3D(Category category)
        {
            // Both name and description go through FormatStringName with 64 and true, unlike the
            // CAM path, which passes 31 to ReadHead.
            COM_CAT_NAM = category.ComCatNam.FormatStringName(64, true);
            COM_CAT_DES = category.ComCatDes.FormatStringName(64, true);
        }
        public void SetInRow(Project_Category_Row row)
        {
            row.COM_CAT_NAM = COM_CAT_NAM;
            row.COM_CAT_DES = COM_CAT_DES;
        }
        public void SetInRow(Assembly_Category_Row row)
        {
            // The same two values go into the ASS_-prefixed columns of an assembly row.
            row.ASS_CAT_NAM = COM_CAT_NAM;
            row.ASS_CAT_DES = COM_CAT_DES;
        }
        public bool Equals(Category_Import catImport)
        {
            return COM_CAT_NAM == catImport.COM_CAT_NAM;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        #endregion FUNCTION
    }
}
