/*
 * Declares one read that returns feedback view entries for a single workstation id.
 */
using Jalvavel.Logic.Objects.Feedback.Interfaces;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Feedback;

public interface IViewFeedbackManRepository
{
  List<IViewFeedbackMan> GetByWorkstation(int workstationId);
}
