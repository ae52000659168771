using System;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Graphics.Options;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Defines an abstract base class for graphics manager classes.
    /// </summary>    
    public abstract class GraphicsManager : IDisposable
    {
        #region Fields

        /// <summary>
        /// Graphics model
        /// </summary>
        protected GraphicsModel model;
        /// <summary>
        /// Update mode
        /// </summary>
        protected UpdateMode updateMode;
        /// <summary>
        /// Selects how individual entities are refreshed; starts as Default.
        /// </summary>
        protected EntityUpdateMode entityUpdateMode;
        /// <summary>
        /// Representation level
        /// </summary>
        protected RepresentationLevel level;
        /// <summary>
        /// Display type of the entities
        /// </summary>
        protected EntityDisplayType displayType;
        /// <summary>
        /// Use Cache if possible
        /// </summary>
        protected bool useCache = true;
        /// <summary>
        /// Starts false; only changed through ReverseNegativeView.
        /// </summary>
        protected bool reverseNegativeView;
        /// <summary>
        /// Graphics options
        /// </summary>
        protected GraphicsOptions options;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the the graphics model object.
        /// </summary>
        public GraphicsModel Model
        {
            get { return model; }
        }

        /// <summary>
        /// Gets the update mode for the graphics model.
        /// </summary>
        public UpdateMode UpdateMode
        {
            get { return updateMode; }
        }

        /// <summary>
        /// Exposes entity update mode; unlike UpdateMode, it can be set from outside.
        /// </summary>
        public EntityUpdateMode EntityUpdateMode
        {
            get { return entityUpdateMode; }
            set { entityUpdateMode = value; }
        }


        /// <summary>
        /// Gets the representation level for the graphics model.
        /// </summary>
        public RepresentationLevel Level
        {
            get { return level; }
        }

        /// <summary>
        /// Display type for entities; starts as Default and can be set from outside.
        /// </summary>
        public EntityDisplayType DisplayType
        {
            get { return displayType; }
            set { displayType = value; }
        }

        /// <summary>
        /// Gets or sets a truth value indicating to use the Cache when possible to generate GraphicsData. A default value of true is used.
        /// </summary>
        public bool UseCache
        {
            get { return useCache; }
            set { useCache = value; }
        }

        /// <summary>
        /// Indicates wether negative views are reversed.
        /// </summary>
        public bool ReverseNegativeView
        {
            get { return reverseNegativeView; }
            set { reverseNegativeView = value; }
        }

        /// <summary>
        /// Gets or sets the graphics options
        /// </summary>
        public GraphicsOptions Options
        {
            get { return options; }
            set { options = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the graphics model.
        /// Specified in subclasses.
        /// </summary>        
        public abstract void Update(
            UpdateMode updateMode = UpdateMode.Default, 
            RepresentationLevel level = RepresentationLevel.Unknown,
            GraphicsData data = null
            );

        /// <summary>
        /// Initializes the graphics manager.
        /// Specified in subclasses.
        /// </summary>        
        public abstract void Initialize();

        #endregion

        #region Methods
        /// <summary>
        /// Initializes a new instance of the GraphicsManager class.
        /// </summary>        
        public GraphicsManager(GraphicsOptions options = null)
        {
            this.model = null;
            this.updateMode = UpdateMode.Default;
            this.level = RepresentationLevel.Unknown;
            this.reverseNegativeView = false;
            this.entityUpdateMode = EntityUpdateMode.Default;
            this.displayType = EntityDisplayType.Default;
            // Options is always null at this point, so useCache is set to true in every case,
            // matching its initializer.
            if (this.options == null)
                this.useCache = true;
            this.options = options;
            // A null argument is replaced by default options, so Options is never null right after
            // construction, though the setter can still set it to null.
            if (this.options == null)
                this.options = new GraphicsOptions();
        }

        /// <summary>
        /// Computes entity data for a specific input entity data list.
        /// Specified in subclasses.
        /// </summary>        
        protected abstract void ComputeEntities();

        /// <summary>
        /// Updates a specific graphics data object.
        /// </summary>
        /// <param name="data">The graphics data object to update.</param>
        /// <remarks>
        /// Specified in subclasses.
        /// </remarks>
        protected virtual void UpdateData(GraphicsData data)
        {
            // The base version does nothing; subclasses must override it to merge data.
            if (data != null)
            {
            }
        }

        /// <summary>
        /// Returns a truth value indicating wether the current representation level is not higher than the supplied level and not lower than a minimum level (VeryLow).
        /// </summary>
        /// <param name="level">The upper representation level.</param>
        /// <param name="min">The minimum representation level</param>
        /// <returns>
        /// A truth value indicating wether the current representation level lies between the minimum level and the supplied level, both inclusive.
        /// </returns>
        protected bool IsLevelLowerThan(RepresentationLevel level, RepresentationLevel min = RepresentationLevel.VeryLow)
        {
            // The comparison relies on the enum's numeric order, so reordering RepresentationLevel
            // values changes every range check below. Both bounds are inclusive; with min above
            // level no value passes.
            int res = (int)level;
            int test = (int)min;
            int cur = (int)this.level;                                    

            if (cur > res)
                return false;
            if (cur < test)
                return false;
            return true;
        }

        /// <summary>
        /// Returns a truth value indicating wether the current representation level is not lower than the supplied level and not higher than a maximum level (VeryHigh).
        /// </summary>
        /// <param name="level">The lower representation level.</param>
        /// <param name="max">The maximum representation level</param>
        /// <returns>
        /// A truth value indicating wether the current representation level lies between the supplied level and the maximum level, both inclusive.
        /// </returns>
        protected bool IsLevelHigherThan(RepresentationLevel level, RepresentationLevel max = RepresentationLevel.VeryHigh)
        {
            // Same numeric-order rule as IsLevelLowerThan with both bounds inclusive; the current
            // level passes when it lies between level and max.
            int res = (int)level;
            int test = (int)max;
            int cur = (int)this.level;            

            if (cur < res)
                return false;
            if (cur > test)
                return false;

            return true;
        }

        /// <summary>
        /// Returns a truth value indicating wether the current representation level is low.
        /// </summary>
        /// <returns>
        /// A truth value indicating wether the current representation level is low.
        /// </returns>
        protected bool IsLowLevel()
        {
            // True for any current level numerically from RawLow through Medium, both inclusive.
            return this.IsLevelLowerThan(RepresentationLevel.Medium, RepresentationLevel.RawLow);
        }

        /// <summary>
        /// Returns a truth value indicating wether the current representation level is high.
        /// </summary>
        /// <returns>
        /// A truth value indicating wether the current representation level is high.
        /// </returns>
        protected bool IsHighLevel()
        {
            // True for any current level from High through VeryHigh, both inclusive.
            return this.IsLevelHigherThan(RepresentationLevel.High, RepresentationLevel.VeryHigh);
        }

        /// <summary>
        /// Returns a truth value indication wether the current representation is a solid level.
        /// </summary>
        /// <returns>
        /// A truth value indication wether the current representation is a solid level.
        /// </returns>
        protected bool IsSolidLevel()
        {
            // Any level from VeryLow up to VeryHigh counts as solid.
            return this.IsLevelHigherThan(RepresentationLevel.VeryLow, RepresentationLevel.VeryHigh);
        }

        /// <summary>
        /// Returns a truth value indication wether the current representation is a raw level.
        /// </summary>
        /// <returns>
        /// A truth value indication wether the current representation is a raw level.
        /// </returns>
        protected bool IsRawLevel()
        {
            // Raw levels form their own range from RawLow to RawHigh, both inclusive.
            return this.IsLevelHigherThan(RepresentationLevel.RawLow, RepresentationLevel.RawHigh);
        }

        /// <summary>
        /// Returns a truth value indicating whether the current representation level is not wire.
        /// </summary>
        /// <returns>
        /// A truth value indicating whether the current representation level is not wire.
        /// </returns>
        protected bool IsNotWireLevel()
        {
            // A level in neither the solid nor the raw range counts as wire here, even if it is
            // not Wire itself, such as Unknown unless it falls in one range.
            if (this.IsSolidLevel() == true)
                return true;
            return this.IsRawLevel();
        }

        /// <summary>
        /// Returns a truth value indicating whether the current representation level is wire.
        /// </summary>
        /// <returns>
        /// A truth value indicating whether the current representation level is wire.
        /// </returns>
        protected bool IsWireLevel()
        {
            // Unlike IsNotWireLevel, this matches only the Wire value itself, so for some levels
            // both methods return false.
            return (this.level == RepresentationLevel.Wire);
        }

        /// <summary>
        /// Cleans graphics and deletes Model
        /// </summary>
        public virtual void Dispose()
        {
            // The model is set to null after disposal, so Dispose may be called twice and a later
            // Initialize builds a fresh model.
            if (this.model != null)
                this.model.Dispose();
            this.model = null;
        }
        #endregion
    }
}
