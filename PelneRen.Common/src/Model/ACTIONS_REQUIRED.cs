/*
 * Wraps a list of ACTION_REQUIRED items as one serializable data contract named Actions.
 */
namespace PelneRen.Common.Model
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[Serializable]
	[DataContract(Namespace = "FeedbackCloud", Name = "Actions")]
    public class ACTIONS_REQUIRED
	{
		private List<ACTION_REQUIRED> _actions;

		public ACTIONS_REQUIRED()
		{
			// Starts with an empty list, but the setter accepts any value, including null.
			this.actions = new List<ACTION_REQUIRED>();
		}

		[DataMember]
		public List<ACTION_REQUIRED> actions
		{
			get { return this._actions; }
			set { this._actions = value; }
		}
	}
}
