
namespace VelviLor{

	/// <summary>
	/// Plain holder with no validation. Every value stays at its default until set: null for the
	/// version and customer name, false for debug mode.
	/// </summary>
	public class TechnicalLicensingInfo{
		#region Members
		private System.Version highestVersionAllowed;
		private string customerName;
		private bool debugMode;
		#endregion Members
		#region Properties
		/// <summary>
		/// Gets or sets the highest version allowed.
		/// </summary>
		/// <value>The highest version allowed.</value>
		public System.Version HighestVersionAllowed{
			get{
				// Null until assigned, so callers comparing versions must handle a missing upper
				// bound.
				return this.highestVersionAllowed;
			}
			set{
				this.highestVersionAllowed = value;
			}
		}
		/// <summary>
		/// Gets or sets the name of the customer.
		/// </summary>
		/// <value>The name of the customer.</value>
		public string CustomerName{
			get{
				return this.customerName;
			}
			set{
				this.customerName = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance has debug mode.
		/// </summary>
		/// <value><c>true</c> if this instance has debug mode; otherwise, <c>false</c>.</value>
		public bool HasDebugMode{
			get{
				return this.debugMode;
			}
			set{
				this.debugMode = value;
			}
		}
		#endregion Properties
	}
}
