using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Cam3D.ProfileItems;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using Jalvavel.Cad.Geometry.Curves;
using NormeLin.Lib.Enums;
using NormeLin.Lib.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData
{
    [DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
    [JsonConverter(typeof(Cam3DItemJsonConverter<Profile>))]
    public abstract partial class Profile : Cam3DItem, ICloneable
    {
        #region Proprietà

        /// <summary>
        /// Keys are looked up upper-cased by TryGetDim; the dictionary ignores case, so a key
        /// stored as "Height" is found as "HEIGHT".
        /// </summary>
        protected Dictionary<string, double> dimensions;

        public UnitSystem Unit { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Null here leaves Type and Shape null as well; subclasses override it to classify the
        /// section.
        /// </summary>
        public virtual ProfileCategory? Category => null;
        public ProfileType? Type => this.Category?.ToType();
        public ProfileShape? Shape => this.Category?.ToShape();

        /// <summary>
        /// Returns whether the Profile is valid.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(this.Name) && this.HasValidDimensions();

        #endregion

        #region Costruttori

        /// <summary>
        /// Instantiates a new Profile.
        /// </summary>
        public Profile() : this(string.Empty)
        {
        }

        /// <summary>
        /// Instantiates a new Profile with the given name and no dimensions.
        /// </summary>
        public Profile(string name)
        {
            this.Name = name;
            this.dimensions = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Copies name, description, unit and dimensions of the given Profile.
        /// </summary>
        public Profile(Profile clone) : this(clone.Name)
        {
            this.Description = clone.Description;
            this.Unit = clone.Unit;
            this.dimensions = new Dictionary<string, double>(clone.dimensions, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each concrete section clones itself, since the dimension set differs per subclass.
        /// </summary>
        public abstract object Clone();

        #endregion

        #region Funzioni Dimensioni

        public abstract bool HasValidDimensions();

        /// <summary>
        /// Tenta di recuperare una Dimensione dal Profile.
        /// Automaticamente converte la key in maiuscolo.
        /// Se non trova la dimensione ritorna null.
        /// </summary>
        /// <param name="dimensionKey"></param>
        /// <returns></returns>
        public double? TryGetDim(string dimensionKey)
        {
            // A null key throws here, before any lookup happens.
            bool found = this.dimensions.TryGetValue(dimensionKey.ToUpper(), out var result);

            return found
                ? result
                : null;
        }

        /// <summary>
        /// Tenta di recuperare una Dimensione dal Profile.
        /// Automaticamente converte la key in maiuscolo.
        /// Se non trova la dimensione ritorna il valore di default passato in input.
        /// </summary>
        /// <param name="dimensionKey">La chiave della dimensione.</param>
        /// <param name="defaultValue">Il valore di default da ritornare in caso la dimensione non è stata trovata.</param>
        /// <returns></returns>
        public double TryGetDim(string dimensionKey, double defaultValue)
        {
            return this.dimensions.TryGetValue(dimensionKey.ToUpper(), out var result)
                ? result
                : defaultValue;
        }

        /// <summary>
        /// Ritorna l'altezza del Profilo.
        /// </summary>
        public abstract double? GetHeight();

        /// <summary>
        /// Ritorna la larghezza del Profilo.
        /// </summary>
        public abstract double? GetWidth();

        /// <summary>
        /// Ritorna la larghezza della faccia superiore del profilo.
        /// </summary>
        public abstract double? GetTopFlangeWidth();

        /// <summary>
        /// Ritorna la larghezza della faccia inferiore del profilo.
        /// </summary>
        public abstract double? GetBottomFlangeWidth();

        /// <summary>
        /// includeRadius asks for the thickness measured with the root radius; subclasses decide
        /// how.
        /// </summary>
        public abstract double? GetWebThickness(bool includeRadius = false);

        public abstract double? GetTopFlangeThickness(bool includeRadius = false);

        public abstract double? GetBottomFlangeThickness(bool includeRadius = false);

        /// <summary>
        /// Ritorna lo spesso minore tra l'anima e le ali.
        /// </summary>
        public abstract double? GetMinFlangeThickness(bool includeRadius = false);

        /// <summary>
        /// Ritorna lo spesso maggiore tra l'anima e le ali.
        /// </summary>
        public abstract double? GetMaxFlangeThickness(bool includeRadius = false);

        #endregion

        #region Funzioni Contorni

        /// <summary>
        /// Ottiene una lista di Contorni del Profilo.
        /// Il profilo è chiuso quando il primo ed ultimo punto sono uguali.
        /// </summary>
        /// <param name="useRealProfile">Ottiene i contorni del profilo originale, senza tener conto di smussi e ricalche.</param>
        /// <param name="precision">La precisione da utilizzare.</param>
        public virtual List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
        {
            // Sections that can produce an outline must override this; the base always throws.
            throw new Cam3DException($"{nameof(Profile)}.{nameof(GetContours)} not implemented.");
        }

        #endregion

        #region Profile Structure Helpers

        /// <summary>
        /// A part belongs to this profile when its ProfileItemId matches one of this profile's
        /// items; GetProfileItems is re-evaluated for every part.
        /// </summary>
        public List<Part> GetParts()
        {
            return this.Cam3D?.ProjectStructure?.Parts.Where(p => this.GetProfileItems().Any(pi => pi.Id == p.ProfileItemId)).Distinct().ToList() ?? new List<Part>();
        }

        /// <summary>
        /// Returns an empty list, never null, when the item is not attached to a Cam3D.
        /// </summary>
        public List<ProfileItem> GetProfileItems()
        {
            return this.Cam3D?.ProfileItems.Where(pi => pi.ProfileId == this.Id).ToList() ?? new List<ProfileItem>();
        }
        #endregion
    }
}
