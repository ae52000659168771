/*
 * Holds one stored activation. The activation string becomes the element's text, and seats and
 * expiry become attributes; all three stay raw strings.
 */
using System.Xml.Serialization;

namespace VelviLor.Assist
{
	public class ActivationInstance
	{
		private string _seats;

		private string _expiry;

		private string activation;

		private bool _shouldReEnable;

		[XmlAttribute("Seats")]
		public string Seats
		{
			get
			{
				return this._seats;
			}
			set
			{
				this._seats = value;
			}
		}

		[XmlAttribute("Expiry")]
		public string Expiry
		{
			get
			{
				return this._expiry;
			}
			set
			{
				this._expiry = value;
			}
		}

		[XmlText]
		public string Activation
		{
			get
			{
				return this.activation;
			}
			set
			{
				this.activation = value;
			}
		}

		/// <summary>
		/// This flag is not written to XML, so after a load it is false until code sets it.
		/// </summary>
		[XmlIgnore]
		public bool ShouldReEnable
		{
			get
			{
				return this._shouldReEnable;
			}
			set
			{
				this._shouldReEnable = value;
			}
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create instances during
		/// deserialization.
		/// </summary>
		public ActivationInstance()
		{
		}

		public ActivationInstance(string activation, string seats, string expiry)
		{
			this.Seats = seats;
			this.Expiry = expiry;
			this.Activation = activation;
		}
	}
}
