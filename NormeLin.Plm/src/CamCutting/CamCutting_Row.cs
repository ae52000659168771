namespace NormeLin.Plm.CamCutting
{
    using System.Data;
    using System.Windows.Forms;
    using ValvoNia.Base.Data;
    using CuttingValue = ValvoNia.Cad.Cam.ToolingValue.CuttingValue;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad.Cam3D;

    /// <summary>
    /// CamCutting_Row détaille les informations d'une decoupe d'outil
    /// </summary>
    public partial class CamCutting_Row : Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Type side
        /// </summary>
        public object CDR_SIDE { get { return this["CDR_SIDE"]; } set { this["CDR_SIDE"] = value; } }
        /// <summary>
        /// Web angle
        /// </summary>
        public object CDR_WA { get { return this["CDR_WA"]; } set { this["CDR_WA"] = value; } }
        /// <summary>
        /// Flange angle
        /// </summary>
        public object CDR_FA { get { return this["CDR_FA"]; } set { this["CDR_FA"] = value; } }


        CuttingValue cuttingDest;
        /// <summary>
        /// Decoupe a appliquer
        /// </summary>
        public CuttingValue CuttingSrc
        {
            get
            {
                // The source cut is built from the row fields on the first read and then cached,
                // so later changes to CDR_SIDE, CDR_FA or CDR_WA are not reflected in it.
                if (cuttingSrc == null)
                {
                    cuttingSrc = new CuttingValue();
                    // CDR_SIDE must hold a boxed int; a DBNull or any other boxed type makes this
                    // unboxing cast throw InvalidCastException.
                    cuttingSrc.Side = (PartBreakSide)(int)CDR_SIDE;
                    cuttingSrc.FlangeAngle = CDR_FA.ToDouble();
                    cuttingSrc.WebAngle = CDR_WA.ToDouble();
                }

                return cuttingSrc;
            }
        }

        CuttingValue cuttingSrc;
        public CuttingValue CuttingDest
        {
            get
            {
                return cuttingDest;
            }
            set
            {
                if (CuttingSrc != null)
                    if (cuttingDest != value)
                    {
                        // The notification fires only when a different value is assigned;
                        // assigning the current one raises nothing.
                        cuttingDest = value;
                        NotifyPropertyChanged("CuttingDest");
                    }
            }
        }

        CamCuttingSide sideFilter;
        /// <summary>
        /// Filtre l'usage de l'outil
        /// </summary>
        public CamCuttingSide SideFilter
        {
            get
            {
                return sideFilter;
            }

            set
            {
                if (sideFilter != value)
                {
                    // Both names are raised so that bindings on either the enum or its int view
                    // refresh.
                    sideFilter = value;
                    NotifyPropertyChanged("SideFilter");
                    NotifyPropertyChanged("SideFilterBinding");
                }
            }
        }

        /// <summary>
        /// Filtre l'usage de l'outil, injecteur necesssaire pour la liaison de données page web
        /// </summary>
        public int SideFilterBinding
        {
            get
            {
                return (int)SideFilter;
            }
            set
            {
                // Any int is cast without a range check, so values outside CamCuttingSide are
                // stored as they are.
                SideFilter = (CamCuttingSide)value;
            }
        }

        /// <summary>
        /// Construit une new instance
        /// </summary>
        /// <param name="dtRow"></param>
        public CamCutting_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// Construit une new instance
        /// </summary>
        /// <param name="dt"></param>
        public CamCutting_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// No defaults are set when a new row is created.
        /// </summary>
        public override void SetDefaultValue() { }

        /// <summary>
        /// Retourne vrai si le champ est en readonly
        /// </summary>
        /// <param name="sPropertyName"></param>
        /// <returns></returns>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string sPropertyName)
        {
            // The source cut is derived from the row, so it is always read-only; only the target
            // cut can be edited.
            if (sPropertyName == "CuttingSrc")
                return true;      // on met la propriété en read only        

            if (sPropertyName == "CuttingDest")
            {
                if (CuttingSrc != null)
                    return false;
                else
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Retourne vrai si la suppression de l'objet en question est permit par rapport au code
        /// </summary>
        /// <returns></returns>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            // Deleting is refused for every row of this kind.
            return false;
        }


    }
}
