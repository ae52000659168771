/*
 * Prunes the candidate bar pools, maps a bar's stock entry back to the matching entry held by this
 * profile, and puts a new bar's solution into one solution slot. The pruning depends on
 * CanBeTheBest and on the solutions that TestAndAddSolution keeps in Solutions.
 */
using System;
using System.Collections.Generic;
namespace NormeLin.Plm.LinearAuto
{
	public partial class ProfileAuto : IEquatable<ProfileAuto>
	{

		/// <summary>
		/// Both pools are walked from the end so that Remove inside the loop does not skip entries.
		/// A completed bar is kept only if no bar in its tree matches parameter.BarWithSamePriority
		/// and CanBeTheBest still accepts it; every other completed bar is disposed.
		/// </summary>
		private void RemoveUselessBars(LinearParameter parameter)
		{
			for (var iBar = m_BarCompleted.Count - 1; iBar >= 0; iBar--)
			{
				var barTest = m_BarCompleted[iBar];
				
				if (barTest.AlreadyExistInArbo(parameter.BarWithSamePriority) == false)
				{
					if (CanBeTheBest(barTest, parameter)) continue;
				}
				m_BarCompleted.Remove(barTest);
				barTest.Dispose();
				barTest = null;
			}
			for (var iBar = m_BarNotProcessed.Count - 1; iBar >= 0; iBar--)
			{
				var barTest = m_BarNotProcessed[iBar];
				// An empty bar that cannot be packeted is dropped outright when the profile is not
				// a U and has no multiple stock. Any other bar stays only if CanBeTheBest accepts
				// it.
				var emptyBarUseless = mRwProfile.IsU() == false && barTest.Items.Count == 0 &&
									  HaveMultiStock() == false && barTest.IsOKPacket == false;
				
				if (emptyBarUseless == false && CanBeTheBest(barTest, parameter)) continue;
				m_BarNotProcessed.Remove(barTest);
				barTest.Dispose();
				barTest = null;
			}
		}

		/// <summary>
		/// The lookup key follows the entry's type: the stock row, the commercial length row or the
		/// manual bar view row. Any other type falls back to the stock row. BarNotValid relies on
		/// the result being the same reference for two bars on the same stock.
		/// </summary>
		private NestDorrevikAuto FindNestDorrevikAuto(NestDorrevikAuto nestDorrevik)
		{
			switch (nestDorrevik.Type)
			{
				case NestDorrevikAuto_Type.NestDorrevikRow:
					return m_nestStks.FindNestDorrevikAutoByNestDorrevikRow(nestDorrevik.NeststkRow);
				case NestDorrevikAuto_Type.Longueur_Commerciale:
					return m_nestStks.FindNestDorrevikAutoByProfileBizLengthRow(nestDorrevik.ProfileBizLengthRow);
				case NestDorrevikAuto_Type.Barre_Manuelle:
					return m_nestStks.FindNestDorrevikAutoByOptimizeCuttingViewRow(nestDorrevik.OptimizecuttingViewRow);
			}

			return m_nestStks.FindNestDorrevikAutoByNestDorrevikRow(nestDorrevik.NeststkRow);
		}

		private void AddSolution(LinearNestingBarAuto barTest, List<int> priorities, int nbPartRemaining, int indexSolution, bool manual)
		{
			// The current head bar of the slot is captured before the slot is replaced, so that it
			// can still be disposed afterwards.
			LinearNestingBarAuto barForDispose = Solutions[indexSolution][0];
			var priMax = -1;
			Solutions.RemoveAt(indexSolution);
			// _PriorityMaxStock only ever moves down: starting from 9999, a tree whose highest
			// priority is 3 sets it to 3, and a later tree with highest priority 5 leaves it at 3.
			foreach (var nestbar in barTest.Arbo)
			{
				if (nestbar.NestDorrevikAuto.Priority > priMax)
				{
					priMax = nestbar.NestDorrevikAuto.Priority;
				}
			}
			if (priMax < _PriorityMaxStock)
			{
				_PriorityMaxStock = priMax;
			}
			Solutions.Insert(indexSolution, barTest.CreateSolution(nbPartRemaining));
            // In manual mode one bar can head several slots, so the old head is disposed only when
            // no other slot among indices 0 to 2 still references it.
            if (manual)
            {
				bool NotDisposed = true;
				var index = 0;
				while (index < 3 && NotDisposed)
				{
					if (index != indexSolution)
						NotDisposed = !ReferenceEquals(barForDispose, Solutions[index][0]);
					index++;
				}

				if (NotDisposed)
				{
					barForDispose.Dispose();
				}
            }
			
		}
	}
}
