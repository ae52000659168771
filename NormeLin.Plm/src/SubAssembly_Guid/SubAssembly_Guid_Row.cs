/*
 * Wraps one data row of a sub-assembly GUID record and gives typed access to its columns. The
 * internal GUID is stored as text and parsed back into a ProjectGuid, and the external GUID is a
 * string whose null is stored as DBNull. The revision count is read only when the global revision
 * setting is on. Both constructors hand the DataRow or DataTable to the base row, and
 * SetDefaultValue resets the revision and both GUID columns.
 */
using System;
using NormeLin;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.SubAssembly_Guid
    {
    #region Row

    public class SubAssembly_Guid_Row : SubAssembly_Guid_Base_Row ,
                                             NormeLin.Plm.IProjectGuidItem
        {
        #region Properties PREASSG_REV [ Int32 , Nullable:True , Cs: Int32? ] $ Cs et Vb.Net &
        public object PREASSG_REV
            {
            get
                {
                return this[lm.iwe(715718)];
                }
            set
                {
                this[lm.iwe(715529)] = value;
                }
            }
        #endregion

        public ValvoNia.Base.ProjectGuid InternalGuid
            {
            get
                {
                // A null or DBNull column returns ProjectGuid.Null instead of trying to parse, so
                // callers test against that sentinel value.
                if( PREASSG_GUID_INT.IsNullOrDbNull() == true )
                    {
                    return ValvoNia.Base.ProjectGuid.Null;
                    }
                return ValvoNia.Base.ProjectGuid.Parse( PREASSG_GUID_INT.ToString() );
                }
            set
                {
                // The GUID is written as its ToString text, and the getter later parses that same
                // text back with ProjectGuid.Parse.
                PREASSG_GUID_INT = value.ToString();
                }
            }


        public string ExternalGuid
            {
            get
                {
                if( PREASSG_GUID_EXT.IsNullOrDbNull() == true )
                    {
                    return null;
                    }
                return (PREASSG_GUID_EXT).ToString();
                }
            set
                {
                // A null value becomes DBNull.Value so the column holds a database null; the
                // getter turns that back into null.
                if ( value == null)
                    {
                    PREASSG_GUID_EXT = System.DBNull.Value;
                    return;
                    }
                PREASSG_GUID_EXT = value;
                }
            }


        public int ComNbRev
            {
            get
                {
                // The getter returns 0 when revision management is off or the column is missing,
                // so callers get zero instead of an error.
                if (ValvoNia.Base.Param.GestionRevision == true)
                    {
                    if (ContainProperty(lm.iwe(715510)) == true)
                        {
                        return Convert.ToInt32(this[lm.iwe(715510)]);
                        }
                    }

                return 0;
                }
            set
                {
                // The setter skips the write when its column is missing, and unlike the getter it
                // does not check GestionRevision.
                if (ContainProperty(lm.iwe(715457)) == true)
                    {
                    this[lm.iwe(715457)] = value;
                    }
                }
            }

        #region Builder

        public SubAssembly_Guid_Row( System.Data.DataRow dtRow )
            : base( dtRow )
            {
            }
        public SubAssembly_Guid_Row( System.Data.DataTable dt )
            : base( dt )
            {
            }


        public override void SetDefaultValue()
            {
            PREASSG_REV = 0;
            PREASSG_GUID_EXT = null;
            PREASSG_GUID_INT = null;
            }
        #endregion
        }
    #endregion
    }
