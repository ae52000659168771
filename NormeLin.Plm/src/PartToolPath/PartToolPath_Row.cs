/*
 * Wraps one tool-path data row: read-only properties expose its columns, and SetFromCAM3D writes a
 * PartToolPath into it. The key comes from the part row and the two times are copied as given.
 * Each of the five tool heads is stored as its serialized object plus a 0/1 marker, or as DBNull
 * and 0 when the head is null. The geometric support and the height impact mode are stored
 * serialized or as DBNull, with no marker.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Part;
using System;
using System.Data;

namespace NormeLin.Plm.PartToolPath
{
    using PartToolPath = ValvoNia.Cad.Cam3D.Toolings.PartToolPath;
    public class PartToolPath_Row
        : Row
    {
        //READ ONLY PROPERTIES
        public Object PCE_ID { get { return this[lm.iwe(1128733)]; } }
        public Object PRJ_ID { get { return this[lm.iwe(1128704)]; } }
        public Object CRE_USR_ID { get { return this[lm.iwe(1128699)]; } }
        public Object CRE_DAT { get { return this[lm.iwe(1128690)]; } }

        public Object TIME { get { return this[lm.iwe(1128677)]; } }
        public Object TIMEWC { get { return this[lm.iwe(1128668)]; } }

        public Object MonBaseJson { get { return this[lm.iwe(1128651)]; } }
        public Object MonBaseType { get { return this[lm.iwe(1128730)]; } }
        public Object BasJson { get { return this[lm.iwe(1128642)]; } }
        public Object BasType { get { return this[lm.iwe(1128633)]; } }

        public Object DipJson { get { return this[lm.iwe(1128620)]; } }
        public Object DipType { get { return this[lm.iwe(1128615)]; } }
        public Object EntJson { get { return this[lm.iwe(1128603)]; } }
        public Object EntType { get { return this[lm.iwe(1128594)]; } }
        public Object SolJson { get { return this[lm.iwe(1129263)]; } }
        public Object SolType { get { return this[lm.iwe(1129252)]; } }

        public Object GeoImpSur { get { return this[lm.iwe(1128576)]; } }
        public Object HeiImpMod { get { return this[lm.iwe(1128567)]; } }

        /// <summary>
        /// Wraps an existing DataRow. The DataTable overload below is the one GetDataRow uses, with
        /// tbl.GetTable().
        /// </summary>
        public PartToolPath_Row(DataRow dtRow)
            : base(dtRow)
        { }
        public PartToolPath_Row(DataTable dt)
            : base(dt)
        { }

        public void SetFromCAM3D(NormeLin.Plm.Part.Part_Base_Row partRow
            , PartToolPath partToolPath)
        {
            // The key pair is copied from the part, so the tool-path row carries the same project
            // and part ids as partRow.
            base.SetPrimaryKeyValue(partRow.PRJ_ID, partRow.PCE_ID);

            // Time and TimeWC are written as they are, with no null check, unlike the tool heads
            // below.
            this[lm.iwe(1129276)] = partToolPath.Time;
            this[lm.iwe(1128395)] = partToolPath.TimeWC;

            //Monolithic base tool head
            if (partToolPath.MonBaseToolHead == null)
            {
                //indicate no data
                this[lm.iwe(1128386)] = DBNull.Value;
                // A null head stores no data and sets the marker to 0. For example, a part with no
                // dip head ends up with DBNull and 0 in that pair of columns.
                this[lm.iwe(1128377)] = 0;
            }
            else
            {
                this[lm.iwe(1128386)] = partToolPath.MonBaseToolHead.GetSerializedObject();
                // The marker 1 goes with the serialized value, as the counterpart of the 0 written
                // in the null branch.
                this[lm.iwe(1128377)] = 1;
            }

            //base tool head
            if (partToolPath.BaseToolHead == null)
            {
                //indicate no data
                this[lm.iwe(1129265)] = DBNull.Value;
                this[lm.iwe(1128565)] = 0;
            }
            else
            {
                this[lm.iwe(1128162)] = partToolPath.BaseToolHead.GetSerializedObject();
                this[lm.iwe(1128557)] = 1;
            }

            //Dip tool head
            if (partToolPath.DipToolHead == null)
            {
                //indicate no data
                this[lm.iwe(1128548)] = DBNull.Value;
                this[lm.iwe(1128539)] = 0;
            }
            else
            {
                this[lm.iwe(1128225)] = partToolPath.DipToolHead.GetSerializedObject();
                this[lm.iwe(1128530)] = 1;
            }

            //entity tool head
            if (partToolPath.EntityToolHead == null)
            {
                //indicate no data
                this[lm.iwe(1128521)] = DBNull.Value;
                this[lm.iwe(1128512)] = 0;
            }

            else
            {
                this[lm.iwe(1128452)] = partToolPath.EntityToolHead.GetSerializedObject();
                this[lm.iwe(1128503)] = 1;
            }

            //Solid tool head
            if (partToolPath.SolidToolHead == null)
            {
                //indicate no data
                this[lm.iwe(1128262)] = DBNull.Value;
                this[lm.iwe(1129293)] = 0;
            }
            else
            {
                this[lm.iwe(1128485)] = partToolPath.SolidToolHead.GetSerializedObject();
                this[lm.iwe(1129284)] = 1;
            }

            //Geometric Support
            if (partToolPath.GeoGenForExport == null)
            {
                //indicate no data
                this[lm.iwe(1129227)] = DBNull.Value;
            }
            else
            {
                // Unlike the tool heads, the geometric support and the height impact mode have no
                // marker column, so DBNull alone records that they are absent.
                this[lm.iwe(1129525)] = partToolPath.GeoGenForExport.GetSerializedObject();
            }

            //Height impact mode
            if (partToolPath.HeightImpactMod == null)
            {
                //indicate no data
                this[lm.iwe(1129518)] = DBNull.Value;
            }
            else
            {
                this[lm.iwe(1131110)] = partToolPath.HeightImpactMod.GetSerializedObject();
            }
        }
    }
}
