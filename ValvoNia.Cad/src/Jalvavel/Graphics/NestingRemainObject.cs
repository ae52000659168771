using Jalvavel.Graphics;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Graphics
{
    /// <summary>Class containing the graphics data</summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public class NestingRemainObject : GraphicsObject
    {
        #region protected fields

        /// <summary>Graphics of the grouping part</summary>
        protected NestingRemainGraphics remain;

        #endregion

        #region Properties

        /// <summary>List of entities</summary>
        /// <value><see cref="GraphicsParameters"/></value>
        public override List<EntityGraphics> Entities
        {
            get
            {
                // A new list is built on every read; it holds zero or one entity, and editing it
                // never changes the remain.
                var list = new List<EntityGraphics>();

                // Remain
                if (this.remain != null)
                {
                    list.Add(this.remain);
                }

                return list;
            }
        }

        /// <summary>Gets Grouping remain graphics</summary>
        public NestingRemainGraphics Remain
        {
            get
            {
                return this.remain;
            }

            // Accepts null, which leaves the object empty; the instance is stored by reference,
            // not copied.
            set
            {
                this.remain = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor of the <see cref="NestingRemainObject"/> class
        /// </summary>
        public NestingRemainObject() : base()
        {
            this.type = ObjectType.NestingRemain;
            // Without a remain, Entities is empty, so IsEmpty is true and ComputeBinaries does
            // nothing.
            this.remain = null;
        }

        /// <summary>Constructor of the <see cref="NestingRemainObject"/> class</summary>
        /// <param name="remain">Grouping remain graphics</param>
        public NestingRemainObject(NestingRemainGraphics remain) : this()
        {
            // The remain is shared with the caller rather than copied.
            this.remain = remain;
        }

        #endregion Constructor
    }
}
