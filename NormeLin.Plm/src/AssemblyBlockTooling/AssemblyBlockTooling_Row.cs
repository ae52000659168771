/*
 * Typed row for ASSEMBLY_BLOCK_TOOLING that exposes its columns as untyped objects. It is filled
 * from a CAM3D PartTooling through SetFromCAM3D and is never turned back into a CAM3D item.
 * SetDefaultValue gives a fresh row a placeholder order and zero-valued enums until it is filled.
 */
using System.Diagnostics;
using System.Data;
using ValvoNia.Base.Extensions;

using Jalvavel.Logic.Objects;
using NormeLin.Plm.Assembly;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D;


namespace NormeLin.Plm.AssemblyBlockTooling
{
    [DebuggerDisplay(@"ASS_ID={this.ASS_ID}, ABT_ORD={this.ABT_ORD}, ABT_TYPE={this.ABT_TYPE}")]
    public class AssemblyBlockTooling_Row : Row, SOLVEVAN_Cam3DItem
    {
        #region Accessors
        public object ASS_ID
        {
            get { return this["ASS_ID"]; }
            set { this["ASS_ID"] = value; }
        }
        public object ABT_ORD
        {
            get { return this["ABT_ORD"]; }
            set { this["ABT_ORD"] = value; }
        }
        public object ABT_TYPE
        {
            get { return this["ABT_TYPE"]; }
            set { this["ABT_TYPE"] = value; }
        }
        public object ABT_ORI
        {
            get { return this["ABT_ORI"]; }
            set { this["ABT_ORI"] = value; }
        }

        #endregion


        #region Constructors
        public AssemblyBlockTooling_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public AssemblyBlockTooling_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion //Constructors

        /// <summary>
        /// ABT_ORD holds -1 until SetFromCAM3D writes the tooling's list id. The type and origin
        /// take the zero value of their enums.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["ABT_ORD"] = -1;
            this.ABT_TYPE = default(ToolingType);
            this.ABT_ORI = default(ToolingOrigin);
        }


        /// <summary>
        /// Set a blocktooling row from CAM3D
        /// </summary>
        /// <param name="assemblyRow">Assembly row</param>
        /// <param name="partTooling">Part tooling from Cam model for assembly item</param>
        public void SetFromCAM3D(NormeLin.Plm.Assembly.Assembly_Base_Row assemblyRow, PartTooling partTooling)
        {
            this.ASS_ID = assemblyRow.ASS_ID;
            // The explicit cast throws InvalidCastException if partTooling is not a
            // Cam3DList<ICam3DItem>. Because the table key is ASS_ID plus ABT_ORD, two toolings
            // with the same Id under one assembly, for example both with Id 3, would produce the
            // same key.
            this.ABT_ORD = ((Cam3DList<ICam3DItem>)partTooling).Id;
            this.ABT_TYPE = partTooling.ToolingType;
            this.ABT_ORI = partTooling.Origin;
        }

        /// <summary>
        /// Assembly block tooling does not exist in CAM3D
        /// </summary>
        /// <param name="args">unused</param>
        /// <returns>allways null</returns>
        public ICam3DItem ToCam3D(params object[] args) => null;
    }
}
