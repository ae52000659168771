using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Clase para gestión de elementos. 
    /// </summary>
    [Serializable]
    public class TPart : TModelObject, IPart
    {
        #region Properties
        /// <summary>
        /// Número de montaje.
        /// </summary>
        public INumberingSeries AssemblyNumber
        {
            get
            {
                // Returns null when nothing is wrapped, not an empty series. Callers must check
                // for null before reading Prefix.
                if (obj == null)
                    return null;
                // Each read wraps the series the native part returns. Changes are stored on the
                // part only after this property is set again.
                return new TNumberingSeries(((global::Tekla.Structures.Model.Part)obj).AssemblyNumber);
            }
            set
            {
                // The assigned series must wrap a native NumberingSeries. A null value throws.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de unidad de colada para la pieza (Véase <see cref="Api.Model.TPart.CastUnitTypeEnum"/>).
        /// </summary>
        public Api.Model.TPart.CastUnitTypeEnum CastUnitType
        {
            get
            {
                // CAST_IN_PLACE is the value reported when nothing is wrapped, whatever the part
                // would hold.
                if (obj == null)
                    return Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE;
                // The native value is mapped to the neutral enum by member name. A native member
                // with no neutral member of the same name makes Parse throw.
                return (Api.Model.TPart.CastUnitTypeEnum)Enum.Parse(typeof(Api.Model.TPart.CastUnitTypeEnum), Enum.GetName(typeof(Api.Model.TPart.CastUnitTypeEnum), ((global::Tekla.Structures.Model.Part)obj).CastUnitType));
            }
            set
            {
                // The reverse mapping, also by name. It throws if the neutral value has no native
                // member of the same name.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).CastUnitType = (global::Tekla.Structures.Model.Part.CastUnitTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), value));
            }
        }

        /// <summary>
        /// Clase de la pieza.
        /// </summary>
        public string Class
        {
            get
            {
                // String properties of an unwrapped part read as empty strings, never null.
                if (obj == null)
                    return string.Empty;
                return (((global::Tekla.Structures.Model.Part)obj).Class);
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).Class = value;
            }
        }

        /// <summary>
        /// Datos de conformación de la pieza.
        /// </summary>
        public IDeformingData DeformingData
        {
            get
            {
                // Returns null when nothing is wrapped. Otherwise it returns a new wrapper each
                // time.
                if (obj == null)
                    return null;
                return new TDeformingData(((global::Tekla.Structures.Model.Part)obj).DeformingData);
            }
            set
            {
                // value must wrap a native DeformingData. A null value throws.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).DeformingData = (global::Tekla.Structures.Model.DeformingData)value.Obj;
            }
        }

        /// <summary>
        /// Obtiene y establece el tratamiento superficial de la pieza.
        /// </summary>
        public string Finish
        {
            get
            {
                if (obj == null)
                    return string.Empty;
                return (((global::Tekla.Structures.Model.Part)obj).Finish);
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).Finish = value;
            }
        }

        /// <summary>
        /// Obtiene y establece la propiedad de material de esta pieza.
        /// </summary>
        public IMaterial Material
        {
            get
            {
                // Returns null when nothing is wrapped, so callers must check before reading
                // material fields.
                if (obj == null)
                    return null;
                return new TMaterial(((global::Tekla.Structures.Model.Part)obj).Material);
            }
            set
            {
                // value must wrap a native Material.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
            }
        }

        /// <summary>
        /// Nombre o descripción de esta pieza del modelo.
        /// </summary>
        public string Name
        {
            get
            {
                if (obj == null)
                    return string.Empty;
                return (((global::Tekla.Structures.Model.Part)obj).Name);
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).Name = value;
            }
        }

        /// <summary>
        /// Serie de numeración de pieza.
        /// </summary>
        public INumberingSeries PartNumber
        {
            get
            {
                // Follows the same rules as AssemblyNumber: null when unwrapped, and a new wrapper
                // on every read.
                if (obj == null)
                    return null;
                return new TNumberingSeries(((global::Tekla.Structures.Model.Part)obj).PartNumber);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).PartNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
            }
        }

        /// <summary>
        /// Propiedades de posición de esta pieza del modelo.
        /// </summary>
        public IPosition Position
        {
            get
            {
                if (obj == null)
                    return null;
                // Returns null when nothing is wrapped. Position values only reach the part after
                // this property is set again.
                return new TPosition(((global::Tekla.Structures.Model.Part)obj).Position);
            }
            set
            {
                // value must wrap a native Position.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
            }
        }

        /// <summary>
        /// Propiedades del perfil de esta pieza del modelo.
        /// </summary>
        public IProfile Profile
        {
            get
            {
                if (obj == null)
                    return null;
                // Returns null when nothing is wrapped.
                return new TProfile(((global::Tekla.Structures.Model.Part)obj).Profile);
            }
            set
            {
                // value must wrap a native Profile.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Part)obj).Profile = (global::Tekla.Structures.Model.Profile)value.Obj;
            }
        }
        #endregion
        
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public TPart() : base()
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TPart(object obj) : base(obj)
        {
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// Compara otro objeto con este objeto.
        /// </summary>
        /// <param name="PartToCompare">Objeto de pieza.</param>
        /// <returns>True, si es la misma pieza, false, en caso contrario.</returns>
        public bool CompareTo(IPart PartToCompare)
        {
            // Unlike the properties, this method has no null guard. Both this part and
            // PartToCompare must wrap native parts.
            return (((global::Tekla.Structures.Model.Part)obj).CompareTo((global::Tekla.Structures.Model.Part)PartToCompare.Obj));
        }

        /// <summary>
        /// Obtiene el montaje donde esta pieza reside (si esta pieza es parte de un montaje).
        /// </summary>
        /// <returns>Objeto del montaje.</returns>
        public IAssembly GetAssembly()
        {
            // Always returns a wrapper, even if the native call returns null. Callers cannot test
            // the result against null to find a part outside any assembly.
            return new TAssembly(((global::Tekla.Structures.Model.Part)obj).GetAssembly());
        }

        /// <summary>
        /// Obtiene enumeración de objetos bolt (tornillos) cuya posición primaria fuerza esta pieza hacia dentro del equipo de trabajo actual.
        /// </summary>
        /// <returns>Enumeración de objetos de tipo Bolt cuya posición primaria es esta pieza o su pieza secundaria.</returns>
        public IModelObjectEnumerator GetBolts()
        {
            // Like every method below, this requires a wrapped part, because obj is not checked
            // for null.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetBolts());
        }

        /// <summary>
        /// Obtiene una enumeración de todos los objetos Boolean (booleanos).
        /// </summary>
        /// <returns>Enumeración de todos los objetos que tienen un operador Boolean en un equipo de trabajo para esta pieza o su parte secundaria (si existe).</returns>
        public IModelObjectEnumerator GetBooleans()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetBooleans());
        }

        /// <summary>
        /// Obtiene una enumeración de todos objetos de componente de aplicación de esta pieza o su parte secundaria (si existe).
        /// </summary>
        /// <returns>Enumeración de todos los componentes de aplicación aplicados a esta pieza o su parte secundaria.</returns>
        public IModelObjectEnumerator GetComponents()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetComponents());
        }

        /// <summary>
        /// Obtener la marca de pieza.
        /// </summary>
        /// <returns>Marca de la pieza.</returns>
        public string GetPartMark()
        {
            // The mark text is returned exactly as the native part gives it.
            return (((global::Tekla.Structures.Model.Part)obj).GetPartMark());
        }

        /// <summary>
        /// Obtiene una enumeración de todos las armaduras en esta pieza.
        /// </summary>
        /// <returns>Enumeración de armaduras.</returns>
        public IModelObjectEnumerator GetReinforcements()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetReinforcements());
        }

        /// <summary>
        /// Obtiene del sólido del elemento.
        /// </summary>
        /// <returns>Sólido del elemento.</returns>
        public ISolid GetSolid()
        {
            // Uses the native default way of building the solid.
            return new TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid());
        }

        /// <summary>
        /// Obtiene del sólido del elemento.
        /// </summary>
        /// <param name="SolidCreationType">Tipo de cálculo del sólido.</param>
        /// <returns>Sólido del elemento.</returns>
        public ISolid GetSolid(Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType)
        {
            // The solid creation type is mapped by member name. A name missing from the native
            // enum makes Parse throw.
            return new TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid((global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), SolidCreationType))));
        }

        /// <summary>
        /// Obtiene del sólido del elemento.
        /// </summary>
        /// <param name="formingStates">Estados formados del elemento.</param>
        /// <returns>Sólido del elemento.</returns>
        public ISolid GetSolid(IFormingStates formingStates)
        {
            // formingStates must wrap a native FormingStates. A null argument throws here.
            global::Tekla.Structures.Forming.FormingStates FormingStates = (global::Tekla.Structures.Forming.FormingStates)formingStates.Obj;
            return new TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid(FormingStates));
        }

        /// <summary>
        /// Obtiene una enumeración de todos los tratamientos superficiales en esta pieza.
        /// </summary>
        /// <returns>Enumeración de todos los tratamientos superficiales en esta pieza.</returns>
        public IModelObjectEnumerator GetSurfaceTreatments()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetSurfaceTreatments());
        }

        /// <summary>
        /// Obtiene una enumeración de todos los objetos de cordón de soldadura cuya posición primaria forza esta pieza.
        /// </summary>
        /// <returns>Enumeración de todos los cordones de soldadura.</returns>
        public IModelObjectEnumerator GetWelds()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetWelds());
        }

        /// <summary>
        /// Obtiene o establece la collección de puntos que definen la línea central del elemento.
        /// </summary>
        /// <param name="withCutsFittings">Establece si la linea incluye recortes.</param>
        /// <returns>Collección de puntos.</returns>
        public System.Collections.ArrayList GetCenterLine(bool withCutsFittings)
        {
            // The points are copied into a new ArrayList. Adding to or removing from the list does
            // not change the part.
            return new System.Collections.ArrayList(((global::Tekla.Structures.Model.Part)obj).GetCenterLine(withCutsFittings));
        }

        /// <summary>
        /// Obtiene o establece la collección de puntos que definen la línea de referencia del elemento.
        /// </summary>
        /// <param name="withCutsFittings">Establece si la linea incluye recortes.</param>
        /// <returns>Collección de puntos.</returns>
        public System.Collections.ArrayList GetReferenceLine(bool withCutsFittings)
        {
            // The same copy rule as GetCenterLine applies. withCutsFittings is passed through
            // unchanged.
            return new System.Collections.ArrayList(((global::Tekla.Structures.Model.Part)obj).GetReferenceLine(withCutsFittings));
        }
        #endregion
    }
}
