/*
 * Maps one stored graphics row, tied to a part through PCE_ID, to and from two in-memory forms: a
 * CAM3D GraphicsItem and a PartGraphicsEntity. Each property reads or writes its named column as
 * an untyped object. The Set methods copy the part row's id and the item's fields in, and the To
 * methods parse the columns back into enums and a byte payload. Both forms share PGR_TYPE and are
 * told apart by an offset of 100, which SetFromEntity adds and ToEntity removes. In both To
 * methods, a payload of exactly four 0xFF bytes is read back as no data.
 */
using System;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.IO;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Log;
using ValvoNia.Base.Tools;
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System.Data;
using EntityType = ValvoNia.Cad.Graphics.EntityType;
using ObjectType = ValvoNia.Cad.Graphics.ObjectType;
using DeformationState = ValvoNia.Cad.Graphics.DeformationState;

namespace NormeLin.Plm.PartGraphics
{
    public class PartGraphics_Row : Row, SOLVEVAN_Cam3DGraphicsItem
    {
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        public object PGR_ORD
        {
            get { return this["PGR_ORD"]; }
            set { this["PGR_ORD"] = value; }
        }
        public object PGR_TYPE
        {
            get { return this["PGR_TYPE"]; }
            set { this["PGR_TYPE"] = value; }
        }
        public object PGR_DATA_TYPE
        {
            get { return this["PGR_DATA_TYPE"]; }
            set { this["PGR_DATA_TYPE"] = value; }
        }

        public object PGR_DATA
        {
            get { return this["PGR_DATA"]; }
            set { this["PGR_DATA"] = value; }
        }

        public object PGR_OBJ_TYPE
        {
            get { return this["PGR_OBJ_TYPE"]; }
            set { this["PGR_OBJ_TYPE"] = value; }
        }

        public object PGR_REP_LVL
        {
            get { return this["PGR_REP_LVL"]; }
            set { this["PGR_REP_LVL"] = value; }
        }

        public object PGR_DEF
        {
            get { return this["PGR_DEF"]; }
            set { this["PGR_DEF"] = value; }
        }

        public object PGR_ERR
        {
            get { return this["PGR_ERR"]; }
            set { this["PGR_ERR"] = value; }
        }

        /// <summary>
        /// Builds a detail row from a DataRow
        /// </summary>
        /// <param name="dtRow">The DataRow of the detail</param>
        public PartGraphics_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Default detail row builder
        /// </summary>
        /// <param name="dt">The detail table</param>
        public PartGraphics_Row(DataTable dt) : base(dt)
        {
        }


        /// <summary>
        /// Sets only the order, type, data type and payload; PCE_ID and the object type, level,
        /// deformation and error columns are left as the row already holds them.
        /// </summary>
        public override void SetDefaultValue()
        {
            PGR_ORD = -1;
            PGR_TYPE = GraphicsType.Unknown;
            PGR_DATA_TYPE = GraphicsDataType.Unknown;
            PGR_DATA = null;
        }


        public void SetFromCAM3D(Part.Part_Base_Row partRow, GraphicsItem graphicsItem)
        {
            PCE_ID = partRow.PCE_ID;
            PGR_ORD = graphicsItem.Order;
            PGR_TYPE = graphicsItem.GraphicsType;
            // Falls back to Unknown when the item carries no GraphicsData object.
            PGR_DATA_TYPE = graphicsItem.GraphicsData?.Type ?? GraphicsDataType.Unknown;


            PGR_DATA = graphicsItem.BinaryData;
            // A CAM3D item supplies no object type, level, deformation or error, so these columns
            // are written as zero.
            PGR_OBJ_TYPE = 0;
            PGR_REP_LVL = 0;
            PGR_DEF = 0;
            PGR_ERR = 0;
        }
        #region ==========  GraphicsData.GraphicsItem  ==========

        /// <summary>
        /// Returns a new graphics item from this row
        /// </summary>
        /// <returns></returns>
        public GraphicsItem ToCam3D()
        {
            var order = PGR_ORD.ToInt32(0);
            // PGR_TYPE may hold a boxed enum, whose text is its name (as after SetDefaultValue),
            // or a stored number, whose text is digits; Enum.Parse accepts both forms.
            var type = (GraphicsType) Enum.Parse(typeof(GraphicsType), PGR_TYPE.ToString());


            Jalvavel.Graphics.GraphicsData.GraphicsData data = null;
            byte[] array = null;

            if (!PGR_DATA.NullOrDbNull())
            {
                array = (byte[]) PGR_DATA;

                // A four-byte payload of all 0xFF is treated as empty and yields a null array; any
                // other non-null payload is passed on unchanged.
                if (array.Length == 4 && array[0] == 0xFF && array[1] == 0xFF && array[2] == 0xFF && array[3] == 0xFF)
                {
                    array = null;
                }
            }


            var gi = new GraphicsItem(type)
            {
                Order = order,
                GraphicsData = data,
                BinaryData = array
            };

            return gi;
        }

        #endregion


        #region ==========  PartGraphicsEntity  ==========

        /// <summary>
        /// Updates the graphics with the new part entity
        /// </summary>
        /// <param name="partRow"></param>
        /// <param name="partEntity"></param>
        public void SetFromEntity(Part.Part_Base_Row partRow, PartGraphicsEntity partEntity)
        {
            PCE_ID = partRow.PCE_ID;
            PGR_DATA = partEntity.BinaryData;
            PGR_OBJ_TYPE = (int)partEntity.ObjectType;
            PGR_REP_LVL = (int)partEntity.Level;
            {
                // Stored with 100 added, which ToEntity removes; for example, an entity type of 3
                // is written as 103.
                var nType = (int)partEntity.EntityType;
                nType += 100;

                PGR_TYPE = nType;
            }

            PGR_DEF = (int)partEntity.Deformation;
            PGR_ORD = partEntity.Order;
            PGR_DATA_TYPE = (int)partEntity.ModellingType;
            PGR_ERR = (int)partEntity.Error;
        }

        /// <summary>
        /// Converts this row to a part graphics entity
        /// </summary>
        /// <returns></returns>
        public PartGraphicsEntity ToEntity()
        {
            var order = PGR_ORD.ToInt32(0);
            var type = PGR_TYPE.ToInt32(-1);

            // Values of 100 or more lose the offset, so 103 becomes 3; smaller values are parsed
            // unchanged, so a row written by SetFromCAM3D is read with its raw type.
            if (type >= 100)
                type -= 100;

            // Parsing goes through the number's text, so the result is the EntityType with that
            // underlying value.
            var entityType = (EntityType) Enum.Parse(typeof(EntityType), type.ToString());
            byte[] data = null;

            if (!PGR_DATA.NullOrDbNull())
            {
                data = (byte[]) PGR_DATA;

                // The same all-0xFF sentinel check as in ToCam3D.
                if (data.Length == 4 && data[0] == 0xFF && data[1] == 0xFF && data[2] == 0xFF && data[3] ==0xFF)
                    data = null;
            }

            // Each remaining column is parsed from its text in the same way; SetFromEntity writes
            // these columns as int casts of the entity's enums, so the numbers round-trip to the
            // same values.
            var modellingType = (ModellingType) Enum.Parse(typeof(ModellingType), PGR_DATA_TYPE.ToString());
            var objectType = (ObjectType) Enum.Parse(typeof(ObjectType), PGR_OBJ_TYPE.ToString());
            var repLevel = (RepresentationLevel) Enum.Parse(typeof(RepresentationLevel), PGR_REP_LVL.ToString());
            var deformation = (DeformationState) Enum.Parse(typeof(DeformationState), PGR_DEF.ToString());
            var error = (ObjectErrorType) Enum.Parse(typeof(ObjectErrorType), PGR_ERR.ToString());

            var pe = new PartGraphicsEntity
            {
                Order = order,
                EntityType = entityType,
                ModellingType = modellingType,
                ObjectType = objectType,
                Level = repLevel,
                Deformation = deformation,
                Error = error,
                BinaryData = data
            };

            return pe;
        }

        #endregion
    }
}
