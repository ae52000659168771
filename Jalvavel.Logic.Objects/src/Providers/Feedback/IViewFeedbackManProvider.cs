/*
 * Returns the IViewFeedbackMan entries for one workstation id.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Feedback.Interfaces;

namespace Jalvavel.Logic.Objects.Providers.Feedback {
	public interface IViewFeedbackManProvider {	
		List<IViewFeedbackMan> GetByWorkstation(int workstationId);
	}
}
