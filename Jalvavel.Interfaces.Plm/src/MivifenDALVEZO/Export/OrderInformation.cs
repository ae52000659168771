/*
 * Holds the two info strings and the order name that the order information dialog collects, as a
 * plain serializable value with no validation, so any member may be null or empty.
 */
namespace Jalvavel.Interfaces.Plm.ZalmeTix.Export
{
    [System.Serializable()]
    public class OrderInformation
    {
        #region Public Properties

        private string _Info1;
        public string Info1
        {
            get { return _Info1; }
            set { _Info1 = value; }
        }

        private string _Info2;
        public string Info2
        {
            get { return _Info2; }
            set { _Info2 = value; }
        }

        private string _OrderName;
        public string OrderName
        {
            get { return _OrderName; }
            set { _OrderName = value; }
        }

        #endregion Public Properties

        #region Constructor

        public OrderInformation()
        {
        }

        /// <summary>
        /// Stores the arguments as given, with no trimming or null checks; the parameterless
        /// constructor leaves all three null.
        /// </summary>
        public OrderInformation(string info1, string info2, string orderName)
        {
            Info1 = info1;
            Info2 = info2;
            OrderName = orderName;
        }

        #endregion Constructor
    }
}
