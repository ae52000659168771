/*
 * Holds the name, description, entity number and color of a CAD block as plain settable values,
 * with no validation or change notification.
 */
namespace ElnoRa.Cad
{
    public class CadBlock
    {
        #region Members

        /// <summary>
        /// The string fields start empty, so a block made with the parameterless constructor
        /// returns empty strings, not null, until they are assigned.
        /// </summary>
        private string __Name = "";
        private string __Description = "";
        private int __EntityNumber;
        private string __Color = "";

        #endregion Members

        #region Properties

        public string Name
        {
            get { return this.__Name; }
            set
            {
                // The assignment is skipped when the value is unchanged, and the setter has no
                // other side effect, so the result is the same either way.
                if (this.__Name != value)
                {
                    this.__Name = value;
                }
            }
        }

        public string Description
        {
            get { return this.__Description; }
            set
            {
                if (this.__Description != value)
                {
                    this.__Description = value;
                }
            }
        }

        public int EntityNumber
        {
            get { return this.__EntityNumber; }
            set
            {
                if (this.__EntityNumber != value)
                {
                    this.__EntityNumber = value;
                }
            }
        }

        public string Color
        {
            get { return this.__Color; }
            set
            {
                if (this.__Color != value)
                {
                    this.__Color = value;
                }
            }
        }

        #endregion Properties

        #region Methods

        public CadBlock()
        {
        }

        /// <summary>
        /// Assigns the fields directly, so every value passed, null included, is stored as it is.
        /// With the parameterless constructor, EntityNumber stays 0.
        /// </summary>
        public CadBlock(string name, string description, int entityNumber, string color)
        {
            this.__Name = name;
            this.__Description = description;
            this.__EntityNumber = entityNumber;
            this.__Color = color;
        }

        #endregion Methods
    }
}
