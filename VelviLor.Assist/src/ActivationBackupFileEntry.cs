/*
 * Groups the stored activations under one feature identifier, which is written as a Name attribute
 * with nested Activation elements.
 */
using ValvoNia.Base;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelviLor.Assist
{
	public class ActivationBackupFileEntry
	{
		List<ActivationInstance> activations = new List<ActivationInstance>();

		private string _featureID;

		private bool _shouldReEnable;

		[XmlAttribute("Name")]
		public string FeatureID
		{
			get
			{
				return this._featureID;
			}
			set
			{
				this._featureID = value;
			}
		}

		[XmlIgnore]
		public string FeatureDesc
		{
			get
			{
				// Looks up the name from the identifier on every read. It is not serialized, and
				// the empty setter ignores assignments.
				return Features.GetFeatureFromID(_featureID).Name;
			}
			set
			{
			}
		}

		[XmlElement("Activation")]
		public List<ActivationInstance> Activations
		{
			get
			{
				return this.activations;
			}
		}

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

		public ActivationBackupFileEntry()
		{
		}
	}
}
