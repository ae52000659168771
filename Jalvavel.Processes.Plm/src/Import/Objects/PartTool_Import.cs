/*
 * Holds one part-tool link, keyed by three names, with five quantities, a description and a
 * PTO_USI value. SetWithCam and SetWithPartToolTemp fill the values, and SetInRow copies them onto
 * a PartTool_Row. Instances compare equal by the three names alone.
 */
using System;
using SP = ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Plm;
using ValvoNia.Cad;
using FR = ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Import.Objects
{

    public class PartTool_Import : IEquatable<PartTool_Import> {

        public PartTool_Import(String sCOM_NAM,String sPCE_NAM, String sTOL_NAM)
        {
            COM_NAM = sCOM_NAM;
            PCE_NAM = sPCE_NAM;
            TOL_NAM = sTOL_NAM;
        }

        /// <summary>
        /// Takes the five quantities and the trimmed comment substring from the machining; PTO_USI
        /// is left as it was.
        /// </summary>
        public void SetWithCam(ValvoNia.Cad.Cam.Blocs.CamMachining CamMachining)
        {

            PTO_QTY = CamMachining.Quantity;
            PTO_QT1 = CamMachining.Quantity1;
            PTO_QT2 = CamMachining.Quantity2;
            PTO_QT3 = CamMachining.Quantity3;
            PTO_QT4 = CamMachining.Quantity4;
            PTO_DES = CamMachining.Comment.SP_Substring(0, 31).Trim();

        }

        /// <summary>
        /// Copies the five quantities and PTO_USI but never touches PTO_DES, so a description set
        /// earlier by SetWithCam survives this call.
        /// </summary>
        public void SetWithPartToolTemp(NormeLin.Plm.PartTool.PartTool_Temp PartToolTemp)
        {

            PTO_QTY = PartToolTemp.PTO_QTY;
            PTO_QT1 = PartToolTemp.PTO_QT1;
            PTO_QT2 = PartToolTemp.PTO_QT2;
            PTO_QT3 = PartToolTemp.PTO_QT3;
            PTO_QT4 = PartToolTemp.PTO_QT4;
            PTO_USI = PartToolTemp.PTO_USI;
        }

        public string COM_NAM;
        public string PCE_NAM;
        public string TOL_NAM;

        public Int32 PTO_QTY;
        public String PTO_DES;
        public Double PTO_QT1;
        public Double PTO_QT2;
        public Double PTO_QT3;
        public Double PTO_QT4;
        public Int32 PTO_USI;

        public void SetInRow(NormeLin.Plm.PartTool.PartTool_Row PartTool_Row)
        {
            PartTool_Row.PTO_QTY = this.PTO_QTY;
            // A null description is stored as DBNull.Value so the row column holds a database
            // null.
            if (this.PTO_DES == null)
            {
                PartTool_Row.PTO_DES = DBNull.Value;
            }
            else
            {
                PartTool_Row.PTO_DES = this.PTO_DES;
            }
            PartTool_Row.PTO_QT1 = this.PTO_QT1;
            PartTool_Row.PTO_QT2 = this.PTO_QT2;
            PartTool_Row.PTO_QT3 = this.PTO_QT3;
            PartTool_Row.PTO_QT4 = this.PTO_QT4;
            PartTool_Row.PTO_USI = this.PTO_USI;
        }


        /// <summary>
        /// Only the three names are compared, by string value, so imports with different quantities
        /// are still equal; the argument must not be null.
        /// </summary>
        public bool Equals(PartTool_Import parttoolimp)
        {
            return ((COM_NAM == parttoolimp.COM_NAM) && (PCE_NAM == parttoolimp.PCE_NAM) && (TOL_NAM == parttoolimp.TOL_NAM));
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }




    }
}
