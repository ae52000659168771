using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;


namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Has only a wrapping constructor, so the Tekla ClashCheckHandler must come from elsewhere.
    /// </summary>
    [Serializable]
    public class TClashCheckHandler : QuavoRio.Api.Model.TClashCheckHandler
    {

        #region Constructors

        public TClashCheckHandler(object obj)
            : base(obj)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Starts clash checking. If a client disables the Model, clash checking stops.
        /// &lt;br /&gt;You can give a status of the clash-checking task to the user by registering events.
        /// </summary>
        public override bool RunClashCheck()
        {
            // The cast has no null check, so a null obj throws here.
            return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).RunClashCheck();
        }

        /// <summary>
        /// Stops clash checking.
        /// </summary>
        public override bool StopClashCheck()
        {
            return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).StopClashCheck();
        }

        #endregion
    }
}
