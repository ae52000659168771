/*
 * Converts a CAM3D PartMacro to and from a data row. The row keeps the macro's name, type, process
 * and status, and stores its parameters as XML text in MAC_PARAM; PCE_ID ties the row to its part
 * and PBT_ORD carries the macro Id.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Part;
namespace NormeLin.Plm.PartMacro
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public class PartMacro_Row : Row ,SOLVEVAN_Cam3DItem
    {
        #region Properties
        public Object PCE_ID
		{
			get { return this["PCE_ID"]; }
			set { this["PCE_ID"] = value; }
		}

		public Object PBT_ORD
		{
			get { return this["PBT_ORD"]; }
			set { this["PBT_ORD"] = value; }
		}

		public Object MAC_NAME
		{
			get { return this["MAC_NAME"]; }
			set { this["MAC_NAME"] = value; }
		}

		public Object MAC_TYPE
		{
			get { return this["MAC_TYPE"]; }
			set { this["MAC_TYPE"] = value; }
		}

		public Object MAC_PROCESS
		{
			get { return this["MAC_PROCESS"]; }
			set { this["MAC_PROCESS"] = value; }
		}

		public Object MAC_PARAM
		{
			get { return this["MAC_PARAM"]; }
			set { this["MAC_PARAM"] = value; }
		}

		public Object MAC_STATUS
		{
			get { return this["MAC_STATUS"]; }
			set { this["MAC_STATUS"] = value; }
		}
        #endregion

        #region Constructors
        public PartMacro_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }
        public PartMacro_Row(System.Data.DataTable dt) : base(dt)
        {

        }
        #endregion
        public override void SetDefaultValue()
        {
			PBT_ORD = -1;
			MAC_NAME = String.Empty;
			MAC_TYPE = PartMacroType.Unknown;
			MAC_PROCESS = PartMacroProcess.Unknown;
			// MAC_PARAM stays DBNull until SetFromCAM3D stores the XML produced by
			// GetXmlFromParameters.
			MAC_PARAM = DBNull.Value;
			MAC_STATUS = ToolingStatus.ToCreate;

        }

        public void SetFromCAM3D(Part.Part_Base_Row partRow, PartMacro partMacro)
        {
			PCE_ID = partRow.PCE_ID;
			PBT_ORD = partMacro.Id;
			MAC_NAME = partMacro.Name;
			MAC_TYPE = partMacro.Type;
			MAC_PROCESS = partMacro.Process;
			MAC_PARAM = partMacro.GetXmlFromParameters();
			MAC_STATUS = partMacro.Status;
        }


        /// <summary>
        /// args is not read; the row's columns alone define the result.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {

			var res = new PartMacro();
// Enum columns are parsed from their text, so an empty or unknown type, process or status throws
// ArgumentException. Name and param go through ToString, so a DBNull column becomes an empty
// string.
int id=PBT_ORD.ToInt32(0); string name=MAC_NAME.ToString(); PartMacroType type =(PartMacroType) Enum.Parse( typeof(PartMacroType), MAC_TYPE.ToString()); PartMacroProcess process=(PartMacroProcess) Enum.Parse( typeof(PartMacroProcess), MAC_PROCESS.ToString()); string param=MAC_PARAM.ToString(); ToolingStatus status=(ToolingStatus) Enum.Parse( typeof(ToolingStatus), MAC_STATUS.ToString());

// Parameters are restored by SetParametersFromXml, the reverse of the GetXmlFromParameters call in
// SetFromCAM3D.
res.Id= id; res.Name= name; res.Type= type; res.Process= process; res.SetParametersFromXml(param); res.Status= status;

            return res;

        }

    }
}
