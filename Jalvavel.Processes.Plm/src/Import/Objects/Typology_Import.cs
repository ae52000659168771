/*
 * Holds a project typology's company id, name, description, and drill and punch values, then
 * writes them to a Project_Type_Row. Data comes either from a CAM header or from 3D base data.
 * Equality compares the name only.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base.Project_Type;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Typology_Import : IEquatable<Typology_Import>
    {
        #region PROPERTY
        /// <summary>
        /// Taken from CurrentCompany.ID when the object is created. Only SetWithCam3D reads it
        /// again, so the CAM path keeps the value from construction time.
        /// </summary>
        public int CPY_ID { get; private set; } = CurrentCompany.ID;

        public string COM_TYP_NAM { get; private set; } = string.Empty;

        public string COM_TYP_DES { get; private set; } = string.Empty;

        /// <summary>
        /// Drill and punch start at 1.
        /// </summary>
        public int COM_TYP_DRILL { get; private set; } = 1;

        public int COM_TYP_PUNCH { get; private set; } = 1;
        #endregion PROPERTY

        #region CONSTRUCTION
        public Typology_Import(string typNam) => COM_TYP_NAM = typNam;
        #endregion CONSTRUCTION

        #region FUNCTION
        public bool TypologyIsEmpty()
        {
            return string.IsNullOrEmpty(COM_TYP_NAM) &&
                string.IsNullOrEmpty(COM_TYP_DES);
        }
        /// <summary>
        /// The CAM path sets only the name and forces drill and punch back to 1; COM_TYP_DES is
        /// left unchanged.
        /// </summary>
        public void SetWithCam(CCam cam)
        {
            COM_TYP_NAM = cam.ReadHead("COM_TYP_NAME", 31);
            COM_TYP_DRILL = 1;
            COM_TYP_PUNCH = 1;
        }
        public void SetWithCam3D(Typology typology)
        {
            CPY_ID = CurrentCompany.ID;
            COM_TYP_NAM = typology.ComTypNam.FormatStringName(64, true);
            COM_TYP_DES = typology.ComTypDes.FormatStringName(64, true);
            // The 3D path copies drill and punch as given, replacing the default of 1.
            COM_TYP_DRILL = typology.ComTypDrill;
            COM_TYP_PUNCH = typology.ComTypPunch;
        }

        public void SetInRow(Project_Type_Row row)
        {
            row.CPY_ID = CPY_ID;
            row.COM_TYP_NAM = COM_TYP_NAM;
            row.COM_TYP_DES = COM_TYP_DES;
            row.COM_TYP_DRILL = COM_TYP_DRILL;
            row.COM_TYP_PUNCH = COM_TYP_PUNCH;
        }
        public bool Equals(Typology_Import typImport)
        {
            return COM_TYP_NAM == typImport.COM_TYP_NAM;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        #endregion FUNCTION
    }
}
