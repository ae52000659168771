/*
 * Exposes the header of a bar entity as typed properties, each storing its value as text through
 * ReadHead and WriteHead under a key equal to the property name. Getters turn that text back into
 * a value: numbers through Convert or TryParse, flags from "Y" or "N", enums from a stored integer
 * or a single character. Setters fix the stored form, mostly three decimals for lengths, so a
 * getter returns the stored text parsed again, not necessarily the exact value last assigned. The
 * constructor tags the instance with the CAM_BAR entity kind.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// The class declares no fields of its own, so every property reads and writes the same
    /// inherited header store, and each property uses its own distinct key.
    /// </summary>
    public class CamBar : CCam
    {
        public string BarBon
        {
            get
            {
                // Plain string properties such as this one pass the header text through unchanged
                // in both directions, with no trimming or conversion.
                return this.ReadHead("BarBon");
            }
            set
            {
                this.WriteHead("BarBon", value);
            }
        }

        public double BarLen
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarLen"));
            }
            set
            {
                // The value is rounded to three decimals, so 1234.56789 is stored as "1234.568",
                // and that rounded figure is what the getter returns afterwards.
                this.WriteHead("BarLen", string.Format("{0:0.000}", value));
            }
        }

        public double BarWdt
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarWdt"));
            }
            set
            {
                this.WriteHead("BarWdt", string.Format("{0:0.000}", value));
            }
        }

        public string BarTrt
        {
            get
            {
                return this.ReadHead("BarTrt");
            }
            set
            {
                this.WriteHead("BarTrt", value);
            }
        }

        public string BarMat
        {
            get
            {
                return this.ReadHead("BarMat");
            }
            set
            {
                this.WriteHead("BarMat", value);
            }
        }

        public string BarPro
        {
            get
            {
                return this.ReadHead("BarPro");
            }
            set
            {
                this.WriteHead("BarPro", value);
            }
        }

        public Profile_Category BarCat
        {
            get
            {
                Profile_Category profile_Category;
                string text = this.ReadHead("BarCat");
                // The entry counts only if exactly one character is left after trimming: " B "
                // gives 'B', while an empty entry or "AB" falls back to a space.
                if (text.Length <= 0 || (text = text.Trim()).Length != 1)
                {
                    profile_Category = (Profile_Category)' ';
                }
                else
                {
                    // The character's code is cast straight to the enum, with no check that a
                    // member has that value.
                    profile_Category = (Profile_Category)text.ToCharArray()[0];
                }
                return profile_Category;
            }
            set
            {
                // The enum's integer is stored as a single character, the form the getter expects;
                // a value whose character is whitespace, such as a tab, is stripped by Trim on
                // reading and comes back as a space.
                this.WriteHead("BarCat", ((char)(int)value).ToString());
            }
        }

        public int BarQty
        {
            get
            {
                // Convert.ToInt32 throws on non-numeric text, unlike BarAmp below, which falls
                // back to 0.
                return Convert.ToInt32(this.ReadHead("BarQty"));
            }
            set
            {
                this.WriteHead("BarQty", value.ToString());
            }
        }

        public StockType BarTyp
        {
            get
            {
                // Only a stored 1 gives TUBE; 0 or any other integer gives PROFILE. Because
                // TUBE_FREE, ROUND and ROUND_FREE are also written as 1, assigning ROUND reads
                // back as TUBE.
                if (Convert.ToInt32(this.ReadHead("BarTyp")) == 1)
                {
                    return StockType.TUBE;
                }
                return StockType.PROFILE;
            }
            set
            {
                // The setter stores an integer so the getter can read it back: 1 for the tube
                // group and 0 for any other stock type.
                string str = "0";
                if (value == StockType.TUBE || value == StockType.TUBE_FREE || value == StockType.ROUND || value == StockType.ROUND_FREE)
                {
                    str = "1";
                }
                this.WriteHead("BarTyp", str);
            }
        }

        public double BarChu
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarChu"));
            }
            set
            {
                this.WriteHead("BarChu", string.Format("{0:0.000}", value));
            }
        }

        public double BarSc
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarSc"));
            }
            set
            {
                // Only one decimal is kept here, unlike the three-decimal fields: 2.46 is stored
                // as "2.5".
                this.WriteHead("BarSc", string.Format("{0:0.0}", value));
            }
        }

        public double BarSp
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarSp"));
            }
            set
            {
                this.WriteHead("BarSp", string.Format("{0:0.000}", value));
            }
        }

        public double BarSl
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarSl"));
            }
            set
            {
                this.WriteHead("BarSl", string.Format("{0:0.000}", value));
            }
        }

        public double BarSrs
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarSrs"));
            }
            set
            {
                this.WriteHead("BarSrs", string.Format("{0:0.000}", value));
            }
        }

        public double BarWgh
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarWgh"));
            }
            set
            {
                this.WriteHead("BarWgh", string.Format("{0:0.000}", value));
            }
        }

        public LinearNestingTec BarTec
        {
            get
            {
                // Only 0 and 1 are accepted, with any other integer raising
                // InvalidOperationException; since the setter writes the enum's raw integer, a
                // member whose value is neither 0 nor 1 makes the next read throw.
                int num = Convert.ToInt32(this.ReadHead("BarTec"));
                if (num == 1)
                {
                    return LinearNestingTec.LeadingEdgeScrap;
                }
                if (num != 0)
                {
                    throw new InvalidOperationException();
                }
                return LinearNestingTec.PincherScrap;
            }
            set
            {
                this.WriteHead("BarTec", ((int)value).ToString());
            }
        }

        public bool BarR90
        {
            get
            {
                bool flag = false;
                // Only an entry that trims to exactly "Y" counts as true; null, "N", a lowercase
                // "y" and any other text read as false.
                string str = this.ReadHead("BarR90");
                if (str != null)
                {
                    str = str.Trim();
                    if (str == "Y")
                    {
                        flag = true;
                    }
                }
                return flag;
            }
            set
            {
                string item = "N";
                if (value)
                {
                    item = "Y";
                }
                this.WriteHead("BarR90", item);
            }
        }

        public UManagement BarUManagement
        {
            get
            {
                int num = 0;
                // Text that does not parse as an integer is treated as 0.
                if (!int.TryParse(this.ReadHead("BarUManagement"), out num))
                {
                    num = 0;
                }
                UManagement uManagement = 0;
                // An integer with no matching member also leaves the default 0: a stored "99" with
                // no member of that value reads as 0, while a defined value is turned back into
                // its member by parsing its digits.
                if (Enum.IsDefined(typeof(UManagement), num))
                {
                    if (!Enum.TryParse<UManagement>(num.ToString(), out uManagement))
                    {
                        uManagement = 0;
                    }
                }
                return uManagement;
            }
            set
            {
                // The raw integer is written even for a value with no defined member, and such a
                // value reads back as 0 through the getter's checks.
                this.WriteHead("BarUManagement", ((int)value).ToString());
            }
        }

        public bool BarAsl
        {
            get
            {
                bool flag = false;
                // Same rule as BarR90: only a trimmed "Y" is true, and the setter writes only "Y"
                // or "N".
                string str = this.ReadHead("BarAsl");
                if (str != null)
                {
                    str = str.Trim();
                    if (str == "Y")
                    {
                        flag = true;
                    }
                }
                return flag;
            }
            set
            {
                string item = "N";
                if (value)
                {
                    item = "Y";
                }
                this.WriteHead("BarAsl", item);
            }
        }

        public int BarAmp
        {
            get
            {
                int value = 0;
                // Missing or unparseable text reads as 0 instead of throwing.
                if (int.TryParse(this.ReadHead("BarAmp"), out value))
                {
                    return value;
                }
                return 0;
            }
            set
            {
                this.WriteHead("BarAmp", value.ToString());
            }
        }

        public int BarIdt
        {
            get
            {
                return Convert.ToInt32(this.ReadHead("BarIdt"));
            }
            set
            {
                this.WriteHead("BarIdt", value.ToString());
            }
        }

        public string BarLot
        {
            get
            {
                // The getters of this and the following string fields trim the stored text,
                // whereas BarBon, BarTrt, BarMat, BarPro, BarRmk and BarLic return it untrimmed.
                return this.ReadHead("BarLot").Trim();
            }
            set
            {
                this.WriteHead("BarLot", value.ToString());
            }
        }

        public string BarLotOrd
        {
            get
            {
                return this.ReadHead("BarLotOrd").Trim();
            }
            set
            {
                this.WriteHead("BarLotOrd", value.ToString());
            }
        }

        public string BarLotTot
        {
            get
            {
                return this.ReadHead("BarLotTot").Trim();
            }
            set
            {
                this.WriteHead("BarLotTot", value.ToString());
            }
        }

        public string BarSta
        {
            get
            {
                return this.ReadHead("BarSta").Trim();
            }
            set
            {
                this.WriteHead("BarSta", value.ToString());
            }
        }

        public string BarStr
        {
            get
            {
                return this.ReadHead("BarStr").Trim();
            }
            set
            {
                this.WriteHead("BarStr", value.ToString());
            }
        }

        public double BarDorrevik
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarDorrevik"));
            }
            set
            {
                this.WriteHead("BarDorrevik", string.Format("{0:0.000}", value));
            }
        }

        public string BarCod
        {
            get
            {
                return this.ReadHead("BarCod").Trim();
            }
            set
            {
                this.WriteHead("BarCod", value.ToString());
            }
        }

        public string BarDorrevikN
        {
            get
            {
                return this.ReadHead("BarDorrevikN").Trim();
            }
            set
            {
                this.WriteHead("BarDorrevikN", value.ToString());
            }
        }

        public string BarCnc
        {
            get
            {
                return this.ReadHead("BarCnc").Trim();
            }
            set
            {
                this.WriteHead("BarCnc", value.ToString());
            }
        }

        public string BarPri
        {
            get
            {
                return this.ReadHead("BarPri").Trim();
            }
            set
            {
                this.WriteHead("BarPri", value.ToString());
            }
        }

        public BarProcess BarPrc
        {
            get
            {
                // The integer is cast to BarProcess with no check that a member has that value, so
                // any stored number passes through.
                return (BarProcess)Convert.ToInt32(this.ReadHead("BarPrc"));
            }
            set
            {
                this.WriteHead("BarPrc", ((int)value).ToString());
            }
        }

        public int BarNum
        {
            get
            {
                return Convert.ToInt32(this.ReadHead("BarNum"));
            }
            set
            {
                this.WriteHead("BarNum", value.ToString());
            }
        }

        public double BarRub
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarRub"));
            }
            set
            {
                this.WriteHead("BarRub", string.Format("{0:0.000}", value));
            }
        }

        public double BarSbut
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarSbut"));
            }
            set
            {
                this.WriteHead("BarSbut", string.Format("{0:0.000}", value));
            }
        }

        public double BarLur
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarLur"));
            }
            set
            {
                this.WriteHead("BarLur", string.Format("{0:0.000}", value));
            }
        }

        public double BarDminstz
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarDminstz"));
            }
            set
            {
                this.WriteHead("BarDminstz", string.Format("{0:0.000}", value));
            }
        }

        public double BarSupn
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarSupn"));
            }
            set
            {
                // Written with the default double ToString format rather than a fixed number of
                // decimals, so the value is not rounded to three places; BarTol and the four pack
                // fields below are stored the same way.
                this.WriteHead("BarSupn", value.ToString());
            }
        }

        public double BarTol
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarTol"));
            }
            set
            {
                this.WriteHead("BarTol", value.ToString());
            }
        }

        public string BarRmk
        {
            get
            {
                return this.ReadHead("BarRmk");
            }
            set
            {
                this.WriteHead("BarRmk", value);
            }
        }

        public int BarCtl
        {
            get
            {
                return Convert.ToInt32(this.ReadHead("BarCtl"));
            }
            set
            {
                this.WriteHead("BarCtl", value.ToString());
            }
        }

        public double BarPckWdt
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarPckWdt"));
            }
            set
            {
                this.WriteHead("BarPckWdt", value.ToString());
            }
        }

        public double BarPckHgt
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarPckHgt"));
            }
            set
            {
                this.WriteHead("BarPckHgt", value.ToString());
            }
        }

        public double BarPckQtyWdt
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarPckQtyWdt"));
            }
            set
            {
                this.WriteHead("BarPckQtyWdt", value.ToString());
            }
        }

        public double BarPckQtyHgt
        {
            get
            {
                return Convert.ToDouble(this.ReadHead("BarPckQtyHgt"));
            }
            set
            {
                this.WriteHead("BarPckQtyHgt", value.ToString());
            }
        }

        public int BarMod
        {
            get
            {
                return Convert.ToInt32(this.ReadHead("BarMod"));
            }
            set
            {
                this.WriteHead("BarMod", value.ToString());
            }
        }

        public string BarLic
        {
            get
            {
                return this.ReadHead("BarLic");
            }
            set
            {
                this.WriteHead("BarLic", value.ToString());
            }
        }

        public CamBar()
        {
            // Sets the inherited type field so the instance is identified as the CAM_BAR entity
            // kind.
            this.type = CamEntitee.CAM_BAR;
        }

        public override bool IsConverter()
        {
            return false;
        }
    }
}
