using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>
	/// Serializable enum for DstvBarRotation.
	/// </para>
	/// </summary>
	public enum DstvBarRotation
	{
		/// <summary>
		/// <para>
		///	x
		///	</para>
		///	</summary>
		[TradKeyWord("x")]
		RotX = 0,
		/// <summary>
		/// <para>
		///	y
		///	</para>
		///	</summary>
		[TradKeyWord("y")]
		RotY = 1,
        /// <summary>
        /// <para>
        ///	z
        ///	</para>
        ///	</summary>
        [TradKeyWord("z")]
        RotZ = 2
    }
}
