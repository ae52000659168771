/*
 * Holds one named entry pairing two UDA name strings with an integer order. The parameterless
 * constructor gives empty strings and order 0, and the full constructor overwrites every field.
 */
namespace QuavoRio.Import4D
{
    public sealed class UdaItem
    {
        #region Properties

        private string name;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        private string udaNameForActual;
        public string UdaNameForActual
        {
            get
            {
                return this.udaNameForActual;
            }
            set
            {
                this.udaNameForActual = value;
            }
        }

        private string udaNameForActualEnd;
        public string UdaNameForActualEnd
        {
            get
            {
                return this.udaNameForActualEnd;
            }
            set
            {
                this.udaNameForActualEnd = value;
            }
        }

        /// <summary>
        /// No range is enforced, so negative values are kept as given.
        /// </summary>
        private int order;
        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        #endregion Properties



        #region Constructors

        public UdaItem()
        {
            this.name = System.String.Empty;
            this.udaNameForActualEnd = System.String.Empty;
            this.order = 0;
            this.udaNameForActual = System.String.Empty;
        }

        /// <summary>
        /// Runs the parameterless constructor first and then replaces all four fields with the
        /// arguments, so a null argument is stored as null rather than falling back to the
        /// empty-string default; for example, new UdaItem(null, "a", "b", 3) leaves Name null.
        /// </summary>
        public UdaItem(string name, string udaNameForActual, string udaNameForActualEnd, int order) : this()
        {
            this.name = name;
            this.udaNameForActual = udaNameForActual;
            this.udaNameForActualEnd = udaNameForActualEnd;
            this.order = order;
        }
        #endregion Constructors
    }
}
