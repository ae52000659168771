/*
 * Builds a translated combo list of web part locations and defines the entry type it holds. GetAll
 * adds one entry per enum member through AddNewItem, then stores the member on the entry; the
 * internal constructor fills the same three values on its own.
 */
using devDept.Eyeshot;
using ValvoNia.Base;
using static ValvoNia.Base.Param;
using ValvoNia.Cad.Robot;
using ValvoNia.Cad.Scribing;
using System;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class WebPartLocationCollection : TradComboList<WebPartLocationItem>
    {
        public static WebPartLocationCollection GetAll()
        {
            WebPartLocationItem webPartLocationItem = default(WebPartLocationItem);
            WebPartLocationCollection webPartLocationCollection = new WebPartLocationCollection();
            // In Enum.GetValues order; the value is the member cast to int and the text its
            // translated keyword.
            foreach (WebPartLocation loc in Enum.GetValues(typeof(WebPartLocation)))
            {
                webPartLocationItem = webPartLocationCollection.AddNewItem((int)loc, Traduction.GetTradEnumKeyWord(typeof(WebPartLocation), loc));
                webPartLocationItem.Location = loc;
            }
            return webPartLocationCollection;
        }
    }
    public class WebPartLocationItem : TradComboListItem
    {
        private WebPartLocation location;
        public WebPartLocation Location
        {
            get { return location; }
            set { location = value; }
        }
        /// <summary>
        /// Leaves Location at the enum's default value, zero, until it is set.
        /// </summary>
        public WebPartLocationItem() : base()
        {
        }
        /// <summary>
        /// Calls the parameterless constructor first, then keeps Location, Value and Text
        /// consistent with one member.
        /// </summary>
        internal WebPartLocationItem(WebPartLocation location) : this()
        {
            this.location = location;
            this.Value = (int)location;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(WebPartLocation), location);
        }
    }
}
