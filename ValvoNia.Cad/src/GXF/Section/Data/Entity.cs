/*
 * Base class for GXF data entities, each carrying an id, a type name, an attribute dictionary and
 * indices into the owning Gxf's Structure list, which can be built from Eyeshot entities.
 * CreateFromEyeshot picks a subclass factory by the Eyeshot interface the entity implements, and
 * subclasses record colour through AddGraphicMetadata. GetStructureItems can resolve the stored
 * indices only after the GXF back-reference has been set.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;

namespace ValvoNia.Cad.GXF.Section.Data
{
	internal abstract class Entity
	{
		protected Gxf gxf;
		protected int id;
		protected EntityType entityType;
		protected List<int> structureIds;
		protected Dictionary<string, object> attributes;

		public int Id { get => id; set => id = value; }
		public string Type
		{
			get => this.entityType.ToString();
			set
			{
				// A null or empty name maps to Undefined; any other text goes through ToEnumType
				// with Undefined passed as the default.
				if (string.IsNullOrEmpty(value)) this.entityType = EntityType.Undefined;
				else this.entityType = value.ToEnumType<EntityType>(EntityType.Undefined);
			}
		}
		/// <summary>
		/// Order 99 places the attribute dictionary after lower-ordered properties when serialized,
		/// such as the mesh buffers at 1 and 2.
		/// </summary>
		[JsonProperty(Order = 99)]
		public Dictionary<string, object> Attributes { get => attributes; set => attributes = value; }
		public List<int> StructureIds
		{
			get => this.structureIds;
			set => this.structureIds = value;
		}

		[JsonIgnore]
		public Gxf GXF
		{
			get => this.gxf;
			set => this.gxf = value;
		}



		public Entity()
		{
			this.entityType = EntityType.Undefined;

			this.id = -1;
			this.gxf = null;
			this.structureIds = new List<int>();
			this.attributes = new Dictionary<string, object>();
		}
		public List<StructureItem> GetStructureItems()
		{
			List<StructureItem> result = new List<StructureItem>();
			if (this.gxf == null) return result;
			if (this.structureIds == null || this.structureIds.Count == 0) return result;
			if (this.gxf.Structure != null)
			{
				foreach (int index in this.structureIds)
				{
					// Indices past the end of Structure are skipped without error: with three
					// structure items, ids 0, 5 and 2 give items 0 and 2.
					if (this.gxf.Structure.Count > index) result.Add(this.gxf.Structure[index]);
				}
			}
			return result;
		}
		public static List<Entity> CreateFromEyeshot(devDept.Eyeshot.Entities.Entity entity)
		{
			// Stays null for entities that are not curves, faces or text, so callers get null
			// rather than an empty list. ICurve is tested first, so a type that is both a curve
			// and a face becomes a Path.
			List<Entity> result = null;
			if (entity is devDept.Eyeshot.Entities.ICurve)
			{
				result = new List<Entity>();
				result.Add(Path.CreateFromEyeshotICurve(entity as devDept.Eyeshot.Entities.ICurve));

				if (entity.LineTypeName != null) result[0].Attributes.Add("Style", entity.LineTypeName.ToString());

			}
			else if(entity is devDept.Eyeshot.Entities.IFace)
			{
				result = new List<Entity>();
				result.AddRange(Mesh.CreateFromEyeshotIFace(entity as devDept.Eyeshot.Entities.IFace));
			}
			else if (entity is devDept.Eyeshot.Entities.Text)
			{
				result = new List<Entity>();
				result.Add(Text.CreateFromEyeshotText(entity as devDept.Eyeshot.Entities.Text));
			}

			return result;
		}
		protected void AddGraphicMetadata(devDept.Eyeshot.Entities.Entity entity)
		{
			string format = $"{entity.Color.R},{entity.Color.G},{entity.Color.B},{entity.Color.A}";
			// Dictionary.Add throws if Color is already set, so this must run only once per
			// entity; opaque red is stored as 255,0,0,255.
			this.Attributes.Add("Color", format);
		}
	}
}
