/*
 * Wraps one weld record as properties: each WLD_ property reads and writes through the base Row
 * indexer, with keys produced by lm.iwe calls. The ASW_ properties forward to the WLD_ property
 * with the same suffix, so they hold no state of their own. The seven _Int variants return the
 * same value passed through ToInt32(0) and write an int back through the same WLD_ setter.
 * SetDefaultValue writes zero into a subset of the fields and leaves the others, including WLD_ID,
 * untouched.
 */
using System.Data;
using System.ComponentModel;
using ValvoNia.Base.Extensions;


using NormeLin.Plm.AssemblyWeld;


namespace NormeLin.Plm.Weld
{
    /// <summary>
    /// Every value crosses this class as object, so a caller reading a WLD_ or plain ASW_ property
    /// gets whatever the indexer returns and must convert it itself; only the _Int properties do
    /// the conversion.
    /// </summary>
    public class Weld_Row : Row, NormeLin.Plm.AssemblyWeld.IWeldDetails, INotifyPropertyChanged
    {
        #region IWeldDetails Membres

        /// <summary>
        /// SetDefaultValue leaves this field alone, so a row gets no identifier from this class.
        /// </summary>
        public object WLD_ID
        {
            get { return this[lm.iwe(609192)]; }
            set { this[lm.iwe(609199)] = value; }
        }

        /// <summary>
        /// ASW_LENGTH reads and writes through this property, and SetDefaultValue sets it to 0, as
        /// it does WLD_AROUND and WLD_SHOP.
        /// </summary>
        public object WLD_LENGTH
        {
            get { return this[lm.iwe(609209)]; }
            set { this[lm.iwe(609204)] = value; }
        }

        public object WLD_AROUND
        {
            get { return this[lm.iwe(609167)]; }
            set { this[lm.iwe(609178)] = value; }
        }

        public object WLD_SHOP
        {
            get { return this[lm.iwe(609173)]; }
            set { this[lm.iwe(609469)] = value; }
        }

        /// <summary>
        /// Start of the ABV_ group; prefix through opening each has a BLW_ counterpart with the
        /// same suffix further down, and the ASW_ aliases keep the same pairing.
        /// </summary>
        public object WLD_ABV_PREFIX
        {
            get { return this[lm.iwe(609462)]; }
            set { this[lm.iwe(609413)] = value; }
        }

        /// <summary>
        /// On the ABV_ side SetDefaultValue zeroes TYPE, SIZE, CONTOUR and FINISH but not PREFIX,
        /// ANGLE, ROOT, EFFTHROAT or OPENING.
        /// </summary>
        public object WLD_ABV_TYPE
        {
            get { return this[lm.iwe(610241)]; }
            set { this[lm.iwe(610270)] = value; }
        }

        public object WLD_ABV_SIZE
        {
            get { return this[lm.iwe(610219)]; }
            set { this[lm.iwe(610225)] = value; }
        }

        public object WLD_ABV_ANGLE
        {
            get { return this[lm.iwe(610195)]; }
            set { this[lm.iwe(610145)] = value; }
        }

        /// <summary>
        /// CONTOUR and FINISH on each side, together with SHAPE, NDT_INSPECT and PROCESS, are the
        /// only fields that also have an _Int alias.
        /// </summary>
        public object WLD_ABV_CONTOUR
        {
            get { return this[lm.iwe(610175)]; }
            set { this[lm.iwe(610127)] = value; }
        }

        public object WLD_ABV_FINISH
        {
            get { return this[lm.iwe(610143)]; }
            set { this[lm.iwe(610094)] = value; }
        }

        public object WLD_ABV_ROOT
        {
            get { return this[lm.iwe(610109)]; }
            set { this[lm.iwe(610058)] = value; }
        }

        public object WLD_ABV_EFFTHROAT
        {
            get { return this[lm.iwe(610055)]; }
            set { this[lm.iwe(610025)] = value; }
        }

        public object WLD_ABV_OPENING
        {
            get { return this[lm.iwe(610043)]; }
            set { this[lm.iwe(609995)] = value; }
        }

        /// <summary>
        /// BLW_ mirror of WLD_ABV_PREFIX through WLD_ABV_OPENING; SetDefaultValue zeroes the same
        /// four suffixes here as on the ABV_ side: TYPE, SIZE, CONTOUR and FINISH.
        /// </summary>
        public object WLD_BLW_PREFIX
        {
            get { return this[lm.iwe(610011)]; }
            set { this[lm.iwe(609962)] = value; }
        }

        public object WLD_BLW_TYPE
        {
            get { return this[lm.iwe(609977)]; }
            set { this[lm.iwe(609974)] = value; }
        }

        public object WLD_BLW_SIZE
        {
            get { return this[lm.iwe(609923)]; }
            set { this[lm.iwe(609936)] = value; }
        }

        public object WLD_BLW_ANGLE
        {
            get { return this[lm.iwe(609901)]; }
            set { this[lm.iwe(609915)] = value; }
        }

        public object WLD_BLW_CONTOUR
        {
            get { return this[lm.iwe(609842)]; }
            set { this[lm.iwe(609794)] = value; }
        }

        public object WLD_BLW_FINISH
        {
            get { return this[lm.iwe(609810)]; }
            set { this[lm.iwe(610785)] = value; }
        }

        public object WLD_BLW_ROOT
        {
            get { return this[lm.iwe(610800)]; }
            set { this[lm.iwe(610765)] = value; }
        }

        public object WLD_BLW_EFFTHROAT
        {
            get { return this[lm.iwe(610778)]; }
            set { this[lm.iwe(610732)] = value; }
        }

        public object WLD_BLW_OPENING
        {
            get { return this[lm.iwe(610750)]; }
            set { this[lm.iwe(610702)] = value; }
        }

        /// <summary>
        /// SHAPE sits outside the ABV_/BLW_ pairing; SetDefaultValue sets it to 0 and ASW_SHAPE_Int
        /// reads it as an int.
        /// </summary>
        public object WLD_SHAPE
        {
            get { return this[lm.iwe(610718)]; }
            set { this[lm.iwe(610645)] = value; }
        }

        /// <summary>
        /// NBINCR, LENGTH and PITCH form a second per-side set, mirrored by WLD_BLW_NBINCR to
        /// WLD_BLW_PITCH; SetDefaultValue sets none of the six, and WLD_ABV_LENGTH is a separate
        /// property from WLD_LENGTH.
        /// </summary>
        public object WLD_ABV_NBINCR
        {
            get { return this[lm.iwe(610607)]; }
            set { this[lm.iwe(610622)] = value; }
        }

        public object WLD_ABV_LENGTH
        {
            get { return this[lm.iwe(611279)]; }
            set { this[lm.iwe(611294)] = value; }
        }

        public object WLD_ABV_PITCH
        {
            get { return this[lm.iwe(611245)]; }
            set { this[lm.iwe(611259)] = value; }
        }

        public object WLD_BLW_NBINCR
        {
            get { return this[lm.iwe(611209)]; }
            set { this[lm.iwe(611224)] = value; }
        }

        public object WLD_BLW_LENGTH
        {
            get { return this[lm.iwe(611223)]; }
            set { this[lm.iwe(611174)] = value; }
        }

        public object WLD_BLW_PITCH
        {
            get { return this[lm.iwe(611189)]; }
            set { this[lm.iwe(611139)] = value; }
        }

        /// <summary>
        /// ASW_NDT_INSPECT_Int and ASW_PROCESS_Int read this field and WLD_PROCESS as int;
        /// SetDefaultValue sets neither.
        /// </summary>
        public object WLD_NDT_INSPECT
        {
            get { return this[lm.iwe(611153)]; }
            set { this[lm.iwe(611105)] = value; }
        }

        public object WLD_PROCESS
        {
            get { return this[lm.iwe(611121)]; }
            set { this[lm.iwe(611085)] = value; }
        }

        /// <summary>
        /// Of REF_TEXT, the two GEO fields, STATUS and SYMBOL, only WLD_STATUS is set to 0 by
        /// SetDefaultValue.
        /// </summary>
        public object WLD_REF_TEXT
        {
            get { return this[lm.iwe(611009)]; }
            set { this[lm.iwe(611038)] = value; }
        }

        public object WLD_ABV_GEO
        {
            get { return this[lm.iwe(616818)]; }
            set { this[lm.iwe(616782)] = value; }
        }

        public object WLD_BLW_GEO
        {
            get { return this[lm.iwe(616794)]; }
            set { this[lm.iwe(616790)] = value; }
        }

        public object WLD_STATUS
        {
            get { return this[lm.iwe(616738)]; }
            set { this[lm.iwe(616765)] = value; }
        }

        public object WLD_SYMBOL
        {
            get { return this[lm.iwe(616712)]; }
            set { this[lm.iwe(616707)] = value; }
        }

        public object PCE_UNI1
        {
            get { return null; }
        }

        /// <summary>
        /// First of the ASW_ aliases: each getter returns, and each setter assigns, the WLD_
        /// property with the same suffix, so changing a WLD_ property's indexer key also changes
        /// its alias, and both names always go through one WLD_ property.
        /// </summary>
        public object ASW_LENGTH
        {
            get
            {
                return WLD_LENGTH;
            }
            set
            {
                WLD_LENGTH = value;
            }
        }

        public object ASW_AROUND
        {
            get
            {
                return WLD_AROUND;
            }
            set
            {
                WLD_AROUND = value;
            }
        }

        public object ASW_SHOP
        {
            get
            {
                return WLD_SHOP;
            }
            set
            {
                WLD_SHOP = value;
            }
        }

        public object ASW_ABV_PREFIX
        {
            get
            {
                return WLD_ABV_PREFIX;
            }
            set
            {
                WLD_ABV_PREFIX = value;
            }
        }

        public object ASW_ABV_TYPE
        {
            get
            {
                return WLD_ABV_TYPE;
            }
            set
            {
                WLD_ABV_TYPE = value;
            }
        }

        public object ASW_ABV_SIZE
        {
            get
            {
                return WLD_ABV_SIZE;
            }
            set
            {
                WLD_ABV_SIZE = value;
            }
        }

        public object ASW_ABV_ANGLE
        {
            get
            {
                return WLD_ABV_ANGLE;
            }
            set
            {
                WLD_ABV_ANGLE = value;
            }
        }

        public object ASW_ABV_CONTOUR
        {
            get
            {
                return WLD_ABV_CONTOUR;
            }
            set
            {
                WLD_ABV_CONTOUR = value;
            }
        }

        /// <summary>
        /// The getter converts WLD_ABV_CONTOUR with ToInt32(0), and the setter boxes the int and
        /// stores it through the same WLD_ABV_CONTOUR setter that ASW_ABV_CONTOUR uses, so the
        /// object and int views of a pair never write to different places.
        /// </summary>
        public int ASW_ABV_CONTOUR_Int
        {
            get
            {
                return WLD_ABV_CONTOUR.ToInt32(0);
            }
            set
            {
                WLD_ABV_CONTOUR = value;
            }
        }

        public object ASW_ABV_FINISH
        {
            get
            {
                return WLD_ABV_FINISH;
            }
            set
            {
                WLD_ABV_FINISH = value;
            }
        }

        /// <summary>
        /// Same pattern as ASW_ABV_CONTOUR_Int, applied to WLD_ABV_FINISH.
        /// </summary>
        public int ASW_ABV_FINISH_Int
        {
            get
            {
                return WLD_ABV_FINISH.ToInt32(0);
            }
            set
            {
                WLD_ABV_FINISH = value;
            }
        }

        public object ASW_ABV_ROOT
        {
            get
            {
                return WLD_ABV_ROOT;
            }
            set
            {
                WLD_ABV_ROOT = value;
            }
        }

        public object ASW_ABV_EFFTHROAT
        {
            get
            {
                return WLD_ABV_EFFTHROAT;
            }
            set
            {
                WLD_ABV_EFFTHROAT = value;
            }
        }

        public object ASW_ABV_OPENING
        {
            get
            {
                return WLD_ABV_OPENING;
            }
            set
            {
                WLD_ABV_OPENING = value;
            }
        }

        public object ASW_BLW_PREFIX
        {
            get
            {
                return WLD_BLW_PREFIX;
            }
            set
            {
                WLD_BLW_PREFIX = value;
            }
        }

        public object ASW_BLW_TYPE
        {
            get
            {
                return WLD_BLW_TYPE;
            }
            set
            {
                WLD_BLW_TYPE = value;
            }
        }

        public object ASW_BLW_SIZE
        {
            get
            {
                return WLD_BLW_SIZE;
            }
            set
            {
                WLD_BLW_SIZE = value;
            }
        }

        public object ASW_BLW_ANGLE
        {
            get
            {
                return WLD_BLW_ANGLE;
            }
            set
            {
                WLD_BLW_ANGLE = value;
            }
        }

        public object ASW_BLW_CONTOUR
        {
            get
            {
                return WLD_BLW_CONTOUR;
            }
            set
            {
                WLD_BLW_CONTOUR = value;
            }
        }

        /// <summary>
        /// BLW_ counterpart of ASW_ABV_CONTOUR_Int; writing 2 here is the same as writing a boxed 2
        /// to ASW_BLW_CONTOUR or WLD_BLW_CONTOUR.
        /// </summary>
        public int ASW_BLW_CONTOUR_Int
        {
            get
            {
                return WLD_BLW_CONTOUR.ToInt32(0);
            }
            set
            {
                WLD_BLW_CONTOUR = value;
            }
        }

        public object ASW_BLW_FINISH
        {
            get
            {
                return WLD_BLW_FINISH;
            }
            set
            {
                WLD_BLW_FINISH = value;
            }
        }

        /// <summary>
        /// Int view of WLD_BLW_FINISH, read through ToInt32(0).
        /// </summary>
        public int ASW_BLW_FINISH_Int
        {
            get
            {
                return WLD_BLW_FINISH.ToInt32(0);
            }
            set
            {
                WLD_BLW_FINISH = value;
            }
        }

        public object ASW_BLW_ROOT
        {
            get
            {
                return WLD_BLW_ROOT;
            }
            set
            {
                WLD_BLW_ROOT = value;
            }
        }

        public object ASW_BLW_EFFTHROAT
        {
            get
            {
                return WLD_BLW_EFFTHROAT;
            }
            set
            {
                WLD_BLW_EFFTHROAT = value;
            }
        }

        public object ASW_BLW_OPENING
        {
            get
            {
                return WLD_BLW_OPENING;
            }
            set
            {
                WLD_BLW_OPENING = value;
            }
        }

        public object ASW_SHAPE
        {
            get
            {
                return WLD_SHAPE;
            }
            set
            {
                WLD_SHAPE = value;
            }
        }

        /// <summary>
        /// SetDefaultValue writes a boxed 0 into WLD_SHAPE, and this getter passes that stored
        /// value to ToInt32(0).
        /// </summary>
        public int ASW_SHAPE_Int
        {
            get
            {
                return WLD_SHAPE.ToInt32(0);
            }
            set
            {
                WLD_SHAPE = value;
            }
        }

        public object ASW_ABV_NBINCR
        {
            get
            {
                return WLD_ABV_NBINCR;
            }
            set
            {
                WLD_ABV_NBINCR = value;
            }
        }

        public object ASW_ABV_LENGTH
        {
            get
            {
                return WLD_ABV_LENGTH;
            }
            set
            {
                WLD_ABV_LENGTH = value;
            }
        }

        public object ASW_ABV_PITCH
        {
            get
            {
                return WLD_ABV_PITCH;
            }
            set
            {
                WLD_ABV_PITCH = value;
            }
        }

        public object ASW_BLW_NBINCR
        {
            get
            {
                return WLD_BLW_NBINCR;
            }
            set
            {
                WLD_BLW_NBINCR = value;
            }
        }

        public object ASW_BLW_LENGTH
        {
            get
            {
                return WLD_BLW_LENGTH;
            }
            set
            {
                WLD_BLW_LENGTH = value;
            }
        }

        public object ASW_BLW_PITCH
        {
            get
            {
                return WLD_BLW_PITCH;
            }
            set
            {
                WLD_BLW_PITCH = value;
            }
        }

        public object ASW_NDT_INSPECT
        {
            get
            {
                return WLD_NDT_INSPECT;
            }
            set
            {
                WLD_NDT_INSPECT = value;
            }
        }

        /// <summary>
        /// Int view of WLD_NDT_INSPECT, a field that SetDefaultValue does not set.
        /// </summary>
        public int ASW_NDT_INSPECT_Int
        {
            get
            {
                return WLD_NDT_INSPECT.ToInt32(0);
            }
            set
            {
                WLD_NDT_INSPECT = value;
            }
        }

        public object ASW_PROCESS
        {
            get
            {
                return WLD_PROCESS;
            }
            set
            {
                WLD_PROCESS = value;
            }
        }

        /// <summary>
        /// The setter's int reaches the row as a boxed value through WLD_PROCESS.
        /// </summary>
        public int ASW_PROCESS_Int
        {
            get
            {
                return WLD_PROCESS.ToInt32(0);
            }
            set
            {
                WLD_PROCESS = value;
            }
        }

        public object ASW_REF_TEXT
        {
            get
            {
                return WLD_REF_TEXT;
            }
            set
            {
                WLD_REF_TEXT = value;
            }
        }

        /// <summary>
        /// The GEO aliases pass objects straight through and have no _Int form.
        /// </summary>
        public object ASW_ABV_GEO
        {
            get
            {
                return WLD_ABV_GEO;
            }
            set
            {
                WLD_ABV_GEO = value;
            }
        }

        public object ASW_BLW_GEO
        {
            get
            {
                return WLD_BLW_GEO;
            }
            set
            {
                WLD_BLW_GEO = value;
            }
        }

        /// <summary>
        /// Status is zeroed by SetDefaultValue; its neighbour ASW_SYMBOL's field is not.
        /// </summary>
        public object ASW_STATUS
        {
            get
            {
                return WLD_STATUS;
            }
            set
            {
                WLD_STATUS = value;
            }
        }

        public object ASW_SYMBOL
        {
            get
            {
                return WLD_SYMBOL;
            }
            set
            {
                WLD_SYMBOL = value;
            }
        }

        #endregion
        /// <summary>
        /// Both constructors only pass their argument to the Row base constructor and add no setup
        /// of their own.
        /// </summary>
        public Weld_Row(DataRow dtRow) : base(dtRow) { }
        public Weld_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Writes 0 into 13 fields through their WLD_ setters, so the defaults use the same indexer
        /// keys as normal writes. The ABV_/BLW_ PREFIX, ANGLE, ROOT, EFFTHROAT and OPENING fields,
        /// the NBINCR/LENGTH/PITCH sets, NDT_INSPECT, PROCESS, REF_TEXT, both GEO fields, SYMBOL
        /// and WLD_ID are not touched.
        /// </summary>
        public override void SetDefaultValue()
        {
            WLD_LENGTH = 0;
            WLD_AROUND = 0;
            WLD_SHOP = 0;
            WLD_ABV_TYPE = 0;
            WLD_ABV_SIZE = 0;
            WLD_ABV_CONTOUR = 0;
            WLD_ABV_FINISH = 0;
            WLD_BLW_TYPE = 0;
            WLD_BLW_SIZE = 0;
            WLD_BLW_CONTOUR = 0;
            WLD_BLW_FINISH = 0;
            WLD_SHAPE = 0;
            WLD_STATUS = 0;
         

        }

     
        #region IWeldDetails Membres


        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IWeldDetails
        /// reference, not through a Weld_Row variable.
        /// </summary>
        ValvoNia.Cad.Cam3D.ICam3DItem IWeldDetails.ToCam3D(params object[] a)
        {
            return null;
        }

        #endregion
    }
}
