using Newtonsoft.Json;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Linq;

namespace Jalvavel.Graphics
{
	/// <summary>
	/// Graphics representation of a bar nesting item, exposes its break tooling solids.
	/// </summary>
	public class BarNestingGraphics : ProfileItemGraphics
	{
		#region Public Properties

		/// <summary>
		/// Returns null both when no break tooling entry exists and when its data is null; callers
		/// must handle null before using the solids.
		/// </summary>
		public SolidCollectionData BreakSolids 
		{ 
			get 
			{ 
				if (graphicsItems.ContainsKey(GraphicsType.BreakToolingSolids)) 
				{ 
					GraphicsItem breakGraphicsItems = graphicsItems[GraphicsType.BreakToolingSolids]; 
					GraphicsData.GraphicsData breakGraphicsData = breakGraphicsItems.GetGraphicsData(); 

if(breakGraphicsData != null)
{
					if (breakGraphicsData.Type == GraphicsDataType.SolidCollection) 
					{ 
						// The data is fetched again from the dictionary instead of reusing
						// breakGraphicsData.
						return (SolidCollectionData)(graphicsItems[GraphicsType.BreakToolingSolids].GetGraphicsData()); 
					} 
					else 
					{ 
						// Data of another kind is rejected loudly rather than returned as null, so
						// a wrong entry is not mistaken for absent break tooling.
						throw new InvalidOperationException("BreakSolids not of type 'SolidCollection'"); 
					} 
}
				} 
				 
				return null; 
			} 
		}
		

		#endregion

		#region Constructors

		/// <summary>
		/// Basic BarNestingGraphics Constructor
		/// </summary>
		public BarNestingGraphics()
		:base()
		{
			// Marks this graphics object as bar nesting so code switching on its type treats it
			// accordingly.
			type = EntityType.BarNesting;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Construct a <see cref="BarNestingGraphics"/> from an existing one.
		/// The new one contains exactly the same graphics information.
		/// </summary>
		/// <param name="clone"> BarNestingGraphics instance to clone.</param>
		public BarNestingGraphics(BarNestingGraphics clone) : base(clone)
		{
		}

		/// <summary>
		/// Clone an existing one.
		/// The new one contains exactly the same graphics information.
		/// </summary>
		public override object Clone()
		{
			// Copies all display data through the copy constructor, which defers entirely to the
			// base class.
			return new BarNestingGraphics(this);
		}

		#endregion
	}
}
