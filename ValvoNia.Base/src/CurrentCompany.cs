namespace ValvoNia.Base
{
    /// <summary>
    /// Current Company
    /// </summary>
    public static partial class CurrentCompany
    {
        /// <summary>
        /// ID
        /// </summary>
        private static int idCompany = -1;

        /// <summary>
        /// Name
        /// </summary>
        private static string nameCompany = "";

        /// <summary>
        /// UsineCuttingPlasmaDefault ID
        /// </summary>
        private static int usiCutting = -1;

        /// <summary>
        /// UsineOutlineOxyCutDefault ID
        /// </summary>
        private static int usiOutline = -1;

        /// <summary>
        /// Option
        /// </summary>
        private static string autoMarkingOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string weldSymbolOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string scribingOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string leadcutOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string shopDrawingOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string dimensioningOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string erectionMarkOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string drafterOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string probingAssignOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string cuttingZoneOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string rotationPriorityOptions;

        /// <summary>
        /// Option
        /// </summary>
        private static string preview2DOptions;

        /// <summary>
        /// StockManagement
        /// </summary>
        private static bool stockManagement = true;

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public static int ID
        {
            // The ID starts at -1 and keeps that value until a caller sets it.
            get
            {
                return idCompany;
            }

            set
            {
                idCompany = value;
            }
        }

        /// <summary>
        /// Gets or sets the current company name.
        /// </summary>
        /// <value>The name of the current company.</value>
        public static string Name
        {
            get
            {
                return nameCompany;
            }

            set
            {
                nameCompany = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is multi company].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is multi company]; otherwise, <c>false</c>.
        /// </value>
        public static bool Multi
        {
            // This is recomputed from the ID on every read, so it follows any later change to ID.
            get
            {
                // Multi is true only while the ID equals Configuration.Constants.IdMultiSociete.
                return idCompany == Configuration.Constants.IdMultiSociete;
            }
        }

        /// <summary>
        /// Gets or sets the usi default cut.
        /// </summary>
        /// <value>
        /// The usi default cut.
        /// </value>
        public static int UsiCutting
        {
            // UsiCutting starts at -1 and keeps that value until a caller sets it.
            get
            {
                return usiCutting;
            }

            set
            {
                usiCutting = value;
            }
        }

        /// <summary>
        /// Gets or sets the usi default oxy.
        /// </summary>
        /// <value>
        /// The usi default oxy.
        /// </value>
        public static int UsiOutline
        {
            // UsiOutline starts at -1 and keeps that value until a caller sets it.
            get
            {
                return usiOutline;
            }

            set
            {
                usiOutline = value;
            }
        }

        /// <summary>
        /// Gets or sets the Auto marking options tag.
        /// </summary>
        /// <value>
        /// The Auto marking options tag.
        /// </value>
        public static string AutoMarkingOptions
        {
            // This option string and the ones that follow are never given an initial value, so
            // each stays null until set, unlike Name, which starts as an empty string.
            get
            {
                return autoMarkingOptions;
            }

            // The setters do no checking, so null or any other string is stored as it is.
            set
            {
                autoMarkingOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Weld symbol options tag.
        /// </summary>
        /// <value>
        /// The Weld symbol options tag.
        /// </value>
        public static string WeldSymbolOptions
        {
            get
            {
                return weldSymbolOptions;
            }

            set
            {
                weldSymbolOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Scribing options tag.
        /// </summary>
        /// <value>
        /// The Scribing options tag.
        /// </value>
        public static string ScribingOptions
        {
            get
            {
                return scribingOptions;
            }

            set
            {
                scribingOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Leadcut options tag.
        /// </summary>
        /// <value>
        /// The Leadcut options tag.
        /// </value>
        public static string LeadcutOptions
        {
            get
            {
                return leadcutOptions;
            }

            set
            {
                leadcutOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Shop drawing options tag.
        /// </summary>
        /// <value>
        /// The Shop drawing options tag.
        /// </value>
        public static string ShopDrawingOptions
        {
            get
            {
                return shopDrawingOptions;
            }

            set
            {
                shopDrawingOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Dimensioning options tag.
        /// </summary>
        /// <value>
        /// The Dimensioning options tag.
        /// </value>
        public static string DimensioningOptions
        {
            get
            {
                return dimensioningOptions;
            }

            set
            {
                dimensioningOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Erection mark options tag.
        /// </summary>
        /// <value>
        /// The Erection mark options tag.
        /// </value>
        public static string ErectionMarkOptions
        {
            get
            {
                return erectionMarkOptions;
            }

            set
            {
                erectionMarkOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Drafter options tag.
        /// </summary>
        /// <value>
        /// The Drafter options tag.
        /// </value>
        public static string DrafterOptions
        {
            get
            {
                return drafterOptions;
            }

            set
            {
                drafterOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProbingAssignOptions options tag.
        /// </summary>
        /// <value>
        /// The ProbingAssignOptions options tag.
        /// </value>
        public static string ProbingAssignOptions
        {
            get
            {
                return probingAssignOptions;
            }

            set
            {
                probingAssignOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the CuttingZoneOptions options tag.
        /// </summary>
        /// <value>
        /// The CuttingZoneOptions options tag.
        /// </value>
        public static string CuttingZoneOptions
        {
            get
            {
                return cuttingZoneOptions;
            }

            set
            {
                cuttingZoneOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the RotationPriorityOptions options tag.
        /// </summary>
        /// <value>
        /// The RotationPriorityOptions options tag.
        /// </value>
        public static string RotationPriorityOptions
        {
            get
            {
                return rotationPriorityOptions;
            }

            set
            {
                rotationPriorityOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Preview2DOptions options tag.
        /// </summary>
        /// <value>
        /// The Preview2DOptions options tag.
        /// </value>
        public static string Preview2DOptions
        {
            get
            {
                return preview2DOptions;
            }

            set
            {
                preview2DOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the StockManagement options tag.
        /// </summary>
        /// <value>
        /// The StockManagement options tag.
        /// </value>
        public static bool StockManagement
        {
            // StockManagement starts as true when nothing has set it.
            get
            {
                return stockManagement;
            }

            // All members are static, so a new value is seen by every caller in the process, and
            // nothing in the shown code synchronizes access across threads.
            set
            {
                stockManagement = value;
            }
        }
    }
}
