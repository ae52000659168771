using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>
	/// Serializable enum for DstvBarHeaderComment.
	/// </para>
	/// </summary>
	public enum DstvBarHeaderComment
	{
		/// <summary>
		/// <para>
		///	Aucun
		///	</para>
		///	</summary>
		[TradKeyWord("Aucun")]
		None = 0,
		/// <summary>
		/// <para>
		///	NOM MACHINE DE COUPE
		///	</para>
		///	</summary>
		[TradKeyWord("NOM MACHINE DE COUPE")]
		CuttingWsName = 1,
		/// <summary>
		/// <para>
		///	DESCRIPTION MACHINE DE COUPE
		///	</para>
		///	</summary>
		[TradKeyWord("DESCRIPTION MACHINE DE COUPE")]
		CuttingWsDescription = 2,
		/// <summary>
		/// <para>
		///	HANDLING
		///	</para>
		///	</summary>
		[TradKeyWord("HANDLING")]
		Handling = 3,
		/// <summary>
		/// <para>
		///	COULEE
		///	</para>
		///	</summary>
		[TradKeyWord("COULEE")]
		HeatNumber = 4,
		// Other-version members that 116's DSTV export writes in a bar's comments (all its workstation names; its stock's tracking id); own values (chosen).
		Custom3 = 5,
		NestingBarTrackingId = 6
	}
}
