/*
 * Weight structure dialog: the constructor builds its controls through InitializeComponent,
 * OnShown sets CloseEnabled to false once the form is displayed, and Dispose releases the designer
 * container before base disposal.
 */
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Logic;
using ZalneBex;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.MefBuilder
{
    public partial class FormWeightMefBuilder : FormBaseDialog
    {
        public FormWeightMefBuilder() : base()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CloseEnabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so this check stops Dispose from
                // throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }
}
