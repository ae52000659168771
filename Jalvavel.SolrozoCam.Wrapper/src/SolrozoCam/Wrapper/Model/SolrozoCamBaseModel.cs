/*
 * Holds an identifier and a default text value in plain read-write properties, and serves as the
 * base of the cutting machine, parameter, part and tool models.
 */
namespace Jalvavel.SolrozoCam.Wrapper.Model
{
    public class SolrozoCamBaseModel
    {
        #region Variables

        private long _id;
        private string _defaultValue;

        #endregion

        #region Properties

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        #endregion

        /// <summary>
        /// The constructor is internal, so only this assembly can construct or subclass the model.
        /// </summary>
        internal SolrozoCamBaseModel(long id, string defaultValue)
        {
            Id = id;
            DefaultValue = defaultValue;
        }
    }
}
