/*
 * Rebuilds a list of nest positions, splitting each position that belongs to a part set across the
 * part-set entries that still have quantity left. Each split consumes quantity from partSetList in
 * list order, so earlier positions use up entries before later ones and the caller's entries are
 * changed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Actcut.BaseUI;

using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.DorviLia.Wrapper.V410.R1.Drafter;
using ValvoNia.Base.Model;
using Jalvavel.DorviLia.Wrapper.Interface;

using Actcut.ActcutModel;
using Actcut.NestingManager;
using Actcut.ActcutRemoteControl;
using Actcut.ActcutModelManager;
using Actcut.TubeModelManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeNestingManager;
using System.Security.Cryptography;
using ValvoNia.Base.Serialization;
using Jalvavel.DorviLia.Wrapper.V410.R1.Drawer;
using Jalvavel.Solrozo.Base.Manager;
using Jalvavel.Solrozo.Base.DTO;
using System.Linq.Expressions;
using ValvoNia.Cad.Dxf.Exporter;
using ValvoNia.Cad.Dxf;
using static Jalvavel.DorviLia.Wrapper.V410.R1.Drafter.DorviLiaDrafter;
using ValvoNia.Base;

namespace Jalvavel.DorviLia.Wrapper.V410.R1.Implementation
{
	#region DorviLiaNestingManager

	public partial class DorviLiaNestingManager : DorviLiaBase, IDorviLiaNestingManager
	{

		/// <summary>
		/// A part-set position with FlamesNb of zero or less adds nothing. If the part sets run
		/// short, the position adds only what they cover.
		/// </summary>
		protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
		{
			List<PnPosition> result = new List<PnPosition>();
			foreach (PnPosition pos in positionsSrc)
			{
				string partSetName = null;
				string part = pos.PartKey;
				if (pos.PartSetKey != null)
				{
					// The source position's part key becomes the part-set key of every piece split
					// from it.
					partSetName = part;
					int nbFlammeReste = pos.FlamesNb;
					// Starting one above the remaining count lets the first pass of the loop run.
					int nbFlammeAvant = nbFlammeReste + 1;
					// Stops once nothing remains or a pass consumes no quantity, so exhausted part
					// sets cannot cause an endless loop.
					while (nbFlammeReste > 0 && nbFlammeAvant > nbFlammeReste)
					{
						nbFlammeAvant = nbFlammeReste;
						foreach (PnNestResult partSet in partSetList)
						{
							int qty = partSet.Qty;
							if (qty > 0)
							{
								// Takes the smaller of remaining count and quantity. For example,
								// 5 flames over quantities 2 and 4 yields pieces of 2 and 3,
								// leaving quantity 1.
								int nbUpdate = nbFlammeReste;
								if (qty < nbFlammeReste)
								{
									nbUpdate = qty;
								}
								partSet.Qty = partSet.Qty - nbUpdate;

								result.Add(new PnPosition()
								{
									PartKey = partSet.PartKey.ToString(),
									PartSetKey = partSetName,
									Angle = pos.Angle,
									BoxDimX = pos.BoxDimX,
									BoxDimY = pos.BoxDimY,
									BoxX = pos.BoxX,
									BoxY = pos.BoxY,
									FlamesGap = pos.FlamesGap,
									FlamesNb = nbUpdate,
									IsNormal = pos.IsNormal,
									Key = pos.Key,
									PivotX = pos.PivotX,
									PivotY = pos.PivotY,
									PosX = pos.PosX,
									PosY = pos.PosY,
									SymX = pos.SymX,
									SymY = pos.SymY
								});
								nbFlammeReste = nbFlammeReste - nbUpdate;
							}
							if (nbFlammeReste == 0)
							{
								break;
							}
						}
					}
				}
				else
				{
					// Positions outside any part set are copied field by field, with a null
					// part-set key.
					PnPosition posTmp = new PnPosition()
					{
						PartKey = part,
						PartSetKey = partSetName,
						Angle = pos.Angle,
						BoxDimX = pos.BoxDimX,
						BoxDimY = pos.BoxDimY,
						BoxX = pos.BoxX,
						BoxY = pos.BoxY,
						FlamesGap = pos.FlamesGap,
						FlamesNb = pos.FlamesNb,
						IsNormal = pos.IsNormal,
						Key = pos.Key,
						PivotX = pos.PivotX,
						PivotY = pos.PivotY,
						PosX = pos.PosX,
						PosY = pos.PosY,
						SymX = pos.SymX,
						SymY = pos.SymY
					};

					result.Add(posTmp);
				}
			}
			return result;
		}
	}

	#endregion DorviLiaNestingManager




}
