using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ElnoRa
{
    /// <summary>
    /// Colonne d'affichage pour datagridview.
    /// </summary>
    [ToolboxItem(false), ComVisible(false)]
    public class LongTimeSpanEditColumn : DataGridViewColumn
    {
        /// <summary>Active l'édition des secondes.</summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Active l'édition des secondes.")]
        public bool EditSecond
        {
            // Copied to the editor in LongTimeSpanEditCell.InitializeEditingControl and read again
            // on every format and parse, so changing it affects both display and input.
            get { return editsecond; }
            set
            {
                if (editsecond != value)
                {
                    editsecond = value;
                }
           }
        }

        ///<summary>Type de la valeur Binder sur le paramètre Value.</summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Type de la valeur Binder sur le paramètre Value.")]
        public ValueType  CellValueType
        {
            // Unit in which the bound number is stored; the cell converts to and from this unit,
            // and the default is seconds.
            get { return valuetype; }
            set
            {
                if (valuetype != value)
                {
                    valuetype = value;
                }
            }
        }
        private bool editsecond = true;
       

        /// <summary>
        /// La veleur peut être null ou non.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("La veleur peut être null ou non.")]
        public bool Nullable
        {
            // When true, text that cannot be parsed is stored as null; when false it is stored as
            // 0.0.
            get { return lcanbenull; }
            set
            {
                if (lcanbenull != value)
                {
                    lcanbenull = value;
                 }
            }
        }
        private bool lcanbenull = true; 

        /// <summary>
        /// Indique si le signe du temps est affiché. Par défaut, non.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Indique si le signe du temps est affiché. Par défaut, non.")]
        public bool ShowSign
        {
            // When false the cell asks ObjectToTimeSpan for the unsigned form, so negative
            // durations are not shown with a sign.
            get { return showsigne; }
            set
            {
                showsigne = value;
            
            }
        }

        private bool showsigne = false;

        /// <summary>
        /// Afficher la valeur exacte (pas de "< 1s" ou "< 1mn").
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Afficher la valeur exacte (pas de \"< 1s\" ou \"< 1mn\").")]
        public bool ExactValue
        {
            // Forwarded as the last argument of TimeSpanToString when the cell is formatted.
            get { return exactvalue; }
            set
            {
                exactvalue = value;
            }
        }

        private bool exactvalue = false;

        /// <summary>
        /// montre vide si moins d'1 seconde.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Lt1sShowEmpty
        {
            // Hidden from the designer and never serialized, so it can only be set from code at
            // run time.
            get { return emptylt1s; }
            set
            {
                emptylt1s = value;
            }
        }

        private bool emptylt1s = false;

        /// <summary>
        /// Afficher vide si la valeur = 0
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Afficher vide si la valeur = 0")]
        public bool IfZeroShowEmpty
        {
            // Applies only to values that were not a TimeSpan; a bound TimeSpan of zero is still
            // formatted.
            get { return zeroshowempty; }
            set
            {
                zeroshowempty = value;
            }
        }

        private bool zeroshowempty = false;

        /// <summary>
        /// Modèle de cellule utilisé par la colonne.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a LongTimeSpanEditCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(LongTimeSpanEditCell)))
                {
                    throw new InvalidCastException(Properties.Resources.CELLTEMPLATE);
                }
                base.CellTemplate = value;
            }

        }

        /// <summary>
        /// Seconds unless the designer or code sets another unit.
        /// </summary>
        private ValueType valuetype = ElnoRa.ValueType.Seconds;
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public LongTimeSpanEditColumn()
            : base(new LongTimeSpanEditCell())
        {
        }


    }
}
