/*
 * Exposes an Assembly through a view whose properties read and write the wrapped item directly.
 * Setting a property here changes Item at once, and Clone builds a new view through the copy
 * constructor.
 */
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class AssemblyView : Cam3DItemView<Assembly>
    {
        #region Properties

        /// <summary>
        /// Each property below forwards get and set to the same-named member of Item and keeps no
        /// state of its own, so Item must not be null or access throws.
        /// </summary>
        public string Name
        {
            get { return this.Item.Name; }
            set { this.Item.Name = value; }
        }

        public string Description
        {
            get { return this.Item.Description; }
            set { this.Item.Description = value; }
        }


        public string Comment1
        {
            get { return this.Item.Comment1; }
            set { this.Item.Comment1 = value; }
        }

        public string Comment2
        {
            get { return this.Item.Comment2; }
            set { this.Item.Comment2 = value; }
        }

        public string Comment3
        {
            get { return this.Item.Comment3; }
            set { this.Item.Comment3 = value; }
        }

        /// <summary>
        /// Dimensions and weight pass through unchanged, with no unit conversion or range check at
        /// this level.
        /// </summary>
        public double Length
        {
            get { return this.Item.Length; }
            set { this.Item.Length = value; }
        }

        public double Width
        {
            get { return this.Item.Width; }
            set { this.Item.Width = value; }
        }

        public double Depth
        {
            get { return this.Item.Depth; }
            set { this.Item.Depth = value; }
        }

        public double Weight
        {
            get { return this.Item.Weight; }
            set { this.Item.Weight = value; }
        }

        #endregion

        #region Konstructors

        public AssemblyView(Assembly item) : base(item)
        {

        }

        /// <summary>
        /// This class adds no fields, so the base copy constructor is the only copying needed.
        /// </summary>
        public AssemblyView(AssemblyView clone) : base(clone)
        {

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a new view built by the copy constructor; which Item the copy refers to is
        /// decided in the base class.
        /// </summary>
        public override object Clone()
        {
            return new AssemblyView(this);
        }

        #endregion
    }
}
