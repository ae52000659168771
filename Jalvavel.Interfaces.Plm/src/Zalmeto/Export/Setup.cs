/*
 * Holds six string values (archive, job name, order number, order date, delivery date, customer
 * code) as read-write properties, with constructors to build an instance empty, from all six
 * values, or as a copy of another instance.
 */
namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    public class Setup
    {
        string archive;
        string jobName;
        string orderNumber;
        string orderDate;
        /// <summary>
        /// Both dates are kept as plain strings and are never parsed or checked for format.
        /// </summary>
        string deliveryDate;
        string customerCode;

        public string Archive
        {
            get => archive;
            set => archive = value;
        }

        public string JobName
        {
            get => jobName;
            set => jobName = value;
        }

        public string OrderNumber
        {
            get => orderNumber;
            set => orderNumber = value;
        }

        public string OrderDate
        {
            get => orderDate;
            set => orderDate = value;
        }

        public string DeliveryDate 
        { 
            get => deliveryDate;
            set => deliveryDate = value; 
        }

        public string CustomerCode
        {
            get => customerCode;
            set => customerCode = value;
        }

        /// <summary>
        /// Leaves every field null until the setters assign them.
        /// </summary>
        public Setup() { }

        /// <summary>
        /// Stores each argument as given, so null or empty values pass through unchecked.
        /// </summary>
        public Setup(string archive, string jobName, string orderNumber, string orderDate, string deliveryDate, string customerCode)
        {
            this.archive = archive;
            this.jobName = jobName;
            this.orderNumber = orderNumber;
            this.orderDate = orderDate;
            this.deliveryDate = deliveryDate;
            this.customerCode = customerCode;
        }

        /// <summary>
        /// Copies all six fields. Strings are immutable, so later changes to either instance do not
        /// affect the other. A null argument throws NullReferenceException.
        /// </summary>
        public Setup(Setup setup)
        {
            this.archive = setup.archive;
            this.jobName = setup.jobName;
            this.orderNumber = setup.orderNumber;
            this.customerCode = setup.customerCode;
            this.deliveryDate = setup.deliveryDate;
            this.orderDate = setup.orderDate;
        }

    }
}
