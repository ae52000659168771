/*
 * Maps one PART_DEFORMATION row to and from a CAM3D PartDeformation: PCE_ID holds the part's id,
 * PDEF_ORD the deformation's Id and PDEF_STATE its State. SetFromCAM3D fills these columns from a
 * Part_Base_Row and a deformation, and ToCam3D builds a new deformation from PDEF_ORD and
 * PDEF_STATE alone.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartDeformationItem;

namespace NormeLin.Plm.PartDeformation
{
    using PartDeformation = ValvoNia.Cad.Cam3D.PartData.PartDeformation;

    public class PartDeformation_Row:Row, SOLVEVAN_Cam3DItem
    {
        
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        public object PDEF_ORD
        {
            get { return this["PDEF_ORD"]; }
            set { this["PDEF_ORD"] = value; }
        }

        public object PDEF_STATE
        {
            get { return this["PDEF_STATE"]; }
            set { this["PDEF_STATE"] = value; }
        }

        public PartDeformation_Row(DataRow dtRow)
             : base(dtRow)
        {  
        }

        public PartDeformation_Row(DataTable dt)
            : base(dt)
        {
           
        }

        public override void SetDefaultValue()
        {
            // PDEF_ORD starts at -1 and PDEF_STATE at the PartDeformationState member with value
            // 0, which default() yields.
            PDEF_ORD = -1;
            PDEF_STATE = default(PartDeformationState);

        }

        /// <summary>
        /// Transforme un objet PartDeformation en ligne de PART_DEFORMATION
        /// </summary>
        /// <param name="partRow"></param>
        /// <param name="partDeformation"></param>
        public void SetFromCAM3D(Part_Base_Row partRow, PartDeformation partDeformation)
        {
            this.PCE_ID = partRow.PCE_ID;
            this.PDEF_ORD = partDeformation.Id;
            this.PDEF_STATE = partDeformation.State;
         }

        public ICam3DItem ToCam3D(params object[] args)
        {
            PartDeformation pd = new PartDeformation();
            int id = this.PDEF_ORD.ToInt32();
            // Parsing the cell's text accepts both a member name and its number, and a DBNull cell
            // makes Enum.Parse throw ArgumentException.
            PartDeformationState state = (PartDeformationState)Enum.Parse(typeof(PartDeformationState), PDEF_STATE.ToString());
            pd.Id = id;
            pd.State = state;
            return pd;
        }


       
    }
}
