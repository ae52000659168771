// SpFormRibbonDroit, the PLM main window: no part holds it, so it is written from its manager's uses
// (SpFormRibbonDroitManager*.cs): only the controls and members the manager names, with the types its uses need.
// No form base in the tree declares BaseText or AppCommandClose; it stands on 120's ribbon base form and declares them here.
using System;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroit : Jalvavel.Forms.FormRibbonBase
    {
        // Columns of the menu rows the manager builds its ribbon buttons from; no part names their columns: their own names (chosen).
        public const string TYPE_EVT = "TYPE_EVT";
        public const string NSTCADONLYWITHSTOCKACTIVE = "NSTCADONLYWITHSTOCKACTIVE";

        public SpFormRibbonDroit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window's title before the manager's decorations; the manager sets it to the application title.
        /// </summary>
        public string BaseText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
