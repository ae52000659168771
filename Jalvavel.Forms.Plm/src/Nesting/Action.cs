/*
 * Nesting actions with explicit values 0 to 3, from Approvisionnement to Non_Gere.
 */
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
	public enum Action
	{
		Approvisionnement = 0,
		Stock = 1,
		Suppression = 2,
		Non_Gere = 3
	}
}
