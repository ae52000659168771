/*
 * Models one stock item for XML exchange through XmlSerializer. Public properties map to
 * attributes and elements, and each optional member has a ShouldSerializeX method that tells the
 * serializer whether to write it, so unset values are left out of the output. The constructor and
 * Clear set up the "unset" markers that these predicates test: -1 ids and fresh measurement
 * objects. HasButtWeldings, IsReference and ToString reuse the same predicates, so emptiness is
 * judged one way throughout. Clone copies most members into a new item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Pni.Serialization;

namespace Jalvavel.Pni
{
	[Serializable]
	public class InventoryItem
	{
		#region Public Properties

		/// <summary>
		/// An Id of -1 means unset. Only values of 0 or more are written and shown by ToString.
		/// </summary>
		[XmlAttribute( "Id" )]
		public int Id { get; set; }

		/// <summary>
		/// NstId is written only when it is 0 or more and the global Variables.IsModeDebugTech flag
		/// is set, so the same item serializes differently depending on that mode.
		/// </summary>
		[XmlAttribute( "NstId" )]
		public int NstId { get; set; }

		[XmlElement( "Profile" )]
		public string Profile { get; set; }

		[XmlElement( "DSTVProgarlaVel" )]
		public DstvProgarlaVel? DSTVProgarlaVel { get; set; }

		[XmlElement( "StockType" )]
		public StockType? StockType { get; set; }

		[XmlElement( "Length" )]
		public Measurement Length { get; set; }

		[XmlElement( "Width" )]
		public Measurement Width { get; set; }

		[XmlElement( "Thickness" )]
		public Measurement Thickness { get; set; }

		[XmlElement( "Weight" )]
		public Weight Weight { get; set; }

		[XmlElement( "RemnantType" )]
		public Boolean? RemnantType { get; set; }

		[XmlElement( "Grade" )]
		public string Grade { get; set; }

		[XmlElement( "Quantity" )]
		public int Quantity { get; set; }

		[XmlElement( "Project" )]
		public string Project { get; set; }

		[XmlElement( "Drawing" )]
		public string Drawing { get; set; }

		[XmlElement( "Warehouse" )]
		public string Warehouse { get; set; }

		[XmlElement( "Location" )]
		public string Location { get; set; }

		[XmlElement( "HeatNumber" )]
		public string HeatNumber { get; set; }

		[XmlElement( "Comment1" )]
		public string Comment1 { get; set; }

		[XmlElement( "Comment2" )]
		public string Comment2 { get; set; }

		[XmlElement( "Comment3" )]
		public string Comment3 { get; set; }

		[XmlElement( "Name" )]
		public string Name { get; set; }

		#region Attributes

		/// <summary>
		/// Neither the constructor nor Clear assigns this list, so it stays null until a caller
		/// sets it. XmlSerializer skips null members.
		/// </summary>
		[XmlArray( "Contours" )]
		[XmlArrayItem( "Contour" )]
		public List<Contour> Contours { get; set; }

		[XmlElement( "EdgeGaps" )]
		public EdgeGaps EdgeGaps { get; set; }

		[XmlElement( "ItemCode" )]
		public string ItemCode { get; set; }

		/// <summary>
		/// Priority has no ShouldSerialize method, so it is written for every item, including the
		/// default 0.
		/// </summary>
		[XmlElement( "Priority" )]
		public int Priority { get; set; }

		[XmlElement( "Order" )]
		public string Order { get; set; }

		[XmlElement( "Supplier" )]
		public string Supplier { get; set; }

		[XmlElement( "Certificate" )]
		public string Certificate { get; set; }

		[XmlElement( "Country" )]
		public string Country { get; set; }

		[XmlArray( "ButtWeldings" )]
		[XmlArrayItem( "ButtWelding" )]
		public List<ButtWelding> ButtWeldings { get; set; }

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Starts with -1 ids and empty measurement, weight and edge-gap objects, so the Value &gt;
		/// 0 and IsEmpty checks see "unset" rather than meeting null. StockType defaults to Stock,
		/// so it is written unless changed.
		/// </summary>
		public InventoryItem()
		{
			Id = -1;
			NstId = -1;
			Length = new Measurement();
			Width = new Measurement();
			Thickness = new Measurement();
			Weight = new Weight();
			EdgeGaps = new EdgeGaps();
			StockType = Pni.StockType.Stock;
			ButtWeldings = new List<ButtWelding>();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns true only when the list is non-null and holds at least one entry.
		/// </summary>
		public bool HasButtWeldings()
		{
			return ShouldSerializeButtWeldings();
		}

		/// <summary>
		/// Unlike the constructor, this sets StockType to null, so StockType is omitted afterwards.
		/// String properties, Contours, RemnantType and Priority keep their current values.
		/// </summary>
		public void Clear()
		{
			this.Id = -1;
			this.NstId = -1;
			this.DSTVProgarlaVel = null;
			this.StockType = null;
			this.Length = new Measurement();
			this.Width = new Measurement();
			this.Thickness = new Measurement();
			this.Weight = new Weight();
			this.EdgeGaps = new EdgeGaps();
			this.ButtWeldings = new List<ButtWelding>();
			this.Quantity = 0;
		}

		/// <summary>
		/// An item counts as a reference when it has no Id, a positive quantity, no positive length
		/// and no DSTV code. For example, Id -1, Quantity 2, Length 0 and DSTVProgarlaVel null
		/// gives true; setting Quantity to 0 or Length to 500 gives false.
		/// </summary>
		public Boolean IsReference()
		{
			return this.ShouldSerializeId() == false && this.Quantity > 0 &&
				   this.ShouldSerializeLength() == false && ShouldSerializeDSTVProgarlaVel() == false;
		}

		#endregion

		#region Restricted

		#region Serialization

		/// <summary>
		/// XmlSerializer calls each public ShouldSerializeX method to decide whether to write
		/// member X. These methods treat negative ids, blank strings, values of 0 or less and empty
		/// lists as absent.
		/// </summary>
		public bool ShouldSerializeId()
		{
			return this.Id >= 0;
		}

		public Boolean ShouldSerializeNstId()
		{
			return this.NstId >= 0 && Variables.IsModeDebugTech;
		}

		public bool ShouldSerializeDSTVProgarlaVel()
		{
			return this.DSTVProgarlaVel != null;
		}

		public bool ShouldSerializeStockType()
		{
			return this.StockType != null;
		}

		public bool ShouldSerializeName()
		{
			return !string.IsNullOrWhiteSpace( this.Name );
		}

		/// <summary>
		/// A quantity of 0 is still written and only a negative one is left out, while IsReference
		/// needs a quantity greater than 0.
		/// </summary>
		public bool ShouldSerializeQuantity()
		{
			return this.Quantity >= 0;
		}

		public bool ShouldSerializeProfile()
		{
			return !string.IsNullOrWhiteSpace( this.Profile );
		}

		/// <summary>
		/// A null Length and a Value of 0 or below both count as absent. Width, Thickness and
		/// Weight follow the same rule.
		/// </summary>
		public bool ShouldSerializeLength()
		{
			return this.Length != null && this.Length.Value > 0;
		}

		public bool ShouldSerializeWidth()
		{
			return this.Width != null && this.Width.Value > 0;
		}

		public bool ShouldSerializeThickness()
		{
			return this.Thickness != null && this.Thickness.Value > 0;
		}

		/// <summary>
		/// EdgeGaps is left out when it is null or when its IsEmpty reports that nothing is set.
		/// </summary>
		public bool ShouldSerializeEdgeGaps()
		{
			return this.EdgeGaps != null && !this.EdgeGaps.IsEmpty();
		}

		public bool ShouldSerializeItemCode()
		{
			return !string.IsNullOrWhiteSpace( this.ItemCode );
		}

		public bool ShouldSerializeGrade()
		{
			return !string.IsNullOrWhiteSpace( this.Grade );
		}

		public bool ShouldSerializeProject()
		{
			return !string.IsNullOrWhiteSpace( this.Project );
		}

		public bool ShouldSerializeDrawing()
		{
			return !string.IsNullOrWhiteSpace( this.Drawing );
		}

		public bool ShouldSerializeHeatNumber()
		{
			return !string.IsNullOrWhiteSpace( this.HeatNumber );
		}

		public bool ShouldSerializeWarehouse()
		{
			return !string.IsNullOrWhiteSpace( this.Warehouse );
		}

		public bool ShouldSerializeLocation()
		{
			return !string.IsNullOrWhiteSpace( this.Location );
		}

		public bool ShouldSerializeComment1()
		{
			return !string.IsNullOrWhiteSpace( this.Comment1 );
		}

		public bool ShouldSerializeComment2()
		{
			return !string.IsNullOrWhiteSpace( this.Comment2 );
		}

		public bool ShouldSerializeComment3()
		{
			return !string.IsNullOrWhiteSpace( this.Comment3 );
		}

		public bool ShouldSerializeWeight()
		{
			return this.Weight != null && this.Weight.Value > 0;
		}

		public bool ShouldSerializeButtWeldings()
		{
			return this.ButtWeldings != null && this.ButtWeldings.Count > 0;
		}

		#region Attributes

		public bool ShouldSerializeOrder()
		{
			return !string.IsNullOrWhiteSpace( Order );
		}

		public bool ShouldSerializeSupplier()
		{
			return !string.IsNullOrWhiteSpace( Supplier );
		}

		public bool ShouldSerializeCertificate()
		{
			return !string.IsNullOrWhiteSpace( Certificate );
		}

		public bool ShouldSerializeCountry()
		{
			return !string.IsNullOrWhiteSpace( Country );
		}

		#endregion

		#endregion

		/// <summary>
		/// This is a shallow copy: the Contours list and the measurement and EdgeGaps objects are
		/// handed over as they are, not rebuilt. Id, NstId, Weight, ButtWeldings, Priority,
		/// RemnantType and HeatNumber are not copied, so they take the constructor defaults.
		/// </summary>
		public InventoryItem Clone()
		{
			return new InventoryItem
			{
				Comment1 = this.Comment1,
				Comment2 = this.Comment2,
				Comment3 = this.Comment3,
				Contours = this.Contours,
				DSTVProgarlaVel = this.DSTVProgarlaVel,
				EdgeGaps = this.EdgeGaps,
				Grade = this.Grade,
				HeatNumber = this.HeatNumber,
				ItemCode = this.ItemCode,
				Length = this.Length,
				Location = this.Location,
				Name = this.Name,
				Project = this.Project,
				Drawing = this.Drawing,
				Profile = this.Profile,
				Quantity = this.Quantity,
				StockType = this.StockType,
				Thickness = this.Thickness,
				Warehouse = this.Warehouse,
				Width = this.Width,

				Order = this.Order,
				Supplier = this.Supplier,
				Certificate = this.Certificate,
				Country = this.Country,
			};
		}

		/// <summary>
		/// Builds a comma-separated summary of the members the predicates treat as set, and always
		/// includes the quantity. For example, Id 5 and Quantity 3 with nothing else set produce
		/// "#5, Qty#: 3".
		/// </summary>
		public override string ToString()
		{
			var info = base.ToString();
			var parts = new List<String>();

			if (ShouldSerializeId())
			{
				parts.Add( $@"#{Id}" );
			}
			if( ShouldSerializeNstId() )
			{
				parts.Add( $"NST# {NstId}" );
			}
			if( ShouldSerializeProfile() )
			{
				parts.Add( @"Profile: " + Profile );
			}
			if( ShouldSerializeDSTVProgarlaVel() )
			{
				parts.Add( @"DSTV Profile Code: " + DSTVProgarlaVel.ToString() );
			}
			parts.Add( @"Qty#: " + Quantity.ToString() );
			if( ShouldSerializeLength() )
			{
				parts.Add( $"Length: {Length.Value} [{Length.UOM}]" );
			}
			if( ShouldSerializeWidth() )
			{
				parts.Add( $"Width: {Width.Value} [{Width.UOM}]" );
			}
			if( ShouldSerializeGrade() )
			{
				parts.Add( @"Grade: " + Grade );
			}
			if( ShouldSerializeWarehouse() )
			{
				parts.Add( @"Warehouse: " + Warehouse );
			}
			if( ShouldSerializeHeatNumber() )
			{
				parts.Add( @"HeatNumber: " + HeatNumber );
			}
			if( parts.Count > 0 )
			{
				info = string.Join( @", ", parts );
			}
			return info;
		}

		#endregion
	}
}
