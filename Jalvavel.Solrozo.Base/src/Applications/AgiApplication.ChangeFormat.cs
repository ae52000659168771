/*
 * Copies a stock plate's identity, quantities, margins and tagged material values onto a
 * dynamically typed format, then rebuilds the format's model from the plate and any nestings
 * given.
 */
using System;
using System.Collections;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Solrozo.Base.Applications
{
	internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication, IActcutBaseApplication, IDisposable
	{
		protected void ChangeFormat(dynamic format, StockPlate stockPlate, IEnumerable agiNestings = null)
		{
			// If either argument is null, nothing is written and the model is not rebuilt.
			if (stockPlate != null && format != null)
			{
				// Members of the dynamic format are bound at run time, so a misspelled or missing
				// member fails only when this runs.
				format.CCliche = stockPlate.Id.ToString();
				format.CShuAns = stockPlate.FileName; // nom du fichier issu dr l'ordo
				format.NNomModOut = stockPlate.Quantity; // nb total plaque unique
				format.NShuNb = stockPlate.UsedQuantity; // Quantité utilisées
				format.SetMargesPourNouveauFormat(stockPlate.GapLeft, stockPlate.GapRight, stockPlate.GapBottom, stockPlate.GapTop);
				format.SetMatierePretenduePourNouveauFormat(SOLROZO_BASE_ApplicationHelper.STR_TXTAG_FINISHED_PROFILE_DESCRIPTION, stockPlate.MaterialName);
				format.SetMatierePretenduePourNouveauFormat(SOLROZO_BASE_ApplicationHelper.STR_TXTAG_PROFILE_ID, stockPlate.ProfileId);
				format.SetMatierePretenduePourNouveauFormat(SOLROZO_BASE_ApplicationHelper.STR_TXTAG_MATERIAL_ID, stockPlate.MaterialId);
				// The boolean is stored as 1 or 0.
				format.SetMatierePretenduePourNouveauFormat(SOLROZO_BASE_ApplicationHelper.STR_TXTAG_MATERIAL_ISBIZLENGTH, stockPlate.IsBizLength ? 1 : 0);
				format.SetMatierePretenduePourNouveauFormat(SOLROZO_BASE_ApplicationHelper.STR_TXTAG_PLATE_COMMANDINFOS, stockPlate.Commande.ToASCII(encoder));
				// A null, zero or negative priority writes no tag.
				if (stockPlate.Priority is int && stockPlate.Priority.Value > 0)
				{
					format.SetMatierePretenduePourNouveauFormat(SOLROZO_BASE_ApplicationHelper.STR_TXTAG_PLATE_PRIORITY, stockPlate.Priority.Value);
				}
				// This runs last so the rebuild sees every value set above; a null nestings
				// argument is passed on unchanged.
				RefaireModele(format, stockPlate, agiNestings);
			}
		}
	}
}
