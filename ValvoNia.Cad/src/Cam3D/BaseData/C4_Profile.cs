namespace ValvoNia.Cad.Cam3D.BaseData
{
    public partial class C4_Profile : C_Profile
    {
        /// <summary>
        /// Radio en la unión entre solrozo y alas / the radius of the joint between web and flanges
        /// </summary>
        protected double r;
        /// <summary>
        /// Separación desde solrozo a plano / distance from the web to the plane
        /// </summary>
        protected double c;
        /// <summary>
        /// Altura de la junta en plano / Height of the joint in plane
        /// </summary>
        protected double b1;
        /// <summary>
        /// Altura o grosor de la junta en plano, sin esto no hay junta plana o plano en el ala superior o inferior, por lo que si se pretende que exista tendrá que completarse con b1 / Height or thickness of the joint in plane, without this there is no flat joint or plane in the upper or lower wing, so if it is intended to exist it will have to be completed with b1
        /// </summary>
        protected double h1;

        #region AccesoPropiedades
        public double R
        {
            get { return r; }
            set { r = value; }
        }
        public double C
        {
            get { return c; }
            set { c = value; }
        }
        public double B1
        {
            get { return b1; }
            set { b1 = value; }
        }
        public double H1
        {
            get { return h1; }
            set { h1 = value; }
        }
        #endregion

        #region Constructores
        
        /// <summary>
        /// Sets the subtype so code that switches on subType treats this section as C4.
        /// </summary>
        public C4_Profile():base()
        {
            subType = SectionSubType.C4;
        }
        /// <summary>
        /// Values are read in the order h, b, a, r, c, b1, h1; entries past the array's end fall
        /// back to their position index (b to 1, a to 2 and so on), and a null or empty array
        /// leaves every field at its default.
        /// </summary>
        public C4_Profile(params double[] values) : this()
        {
            // Only h is assigned unconditionally inside the guard, because a non-empty array
            // always has index 0.
            if (values != null && values.Length > 0) {
                h = values.Length > 0 ? values[0] : 0;
                b = values.Length > 1 ? values[1] : 1;
                a = values.Length > 2 ? values[2] : 2;
                r = values.Length > 3 ? values[3] : 3;
                c = values.Length > 4 ? values[4] : 4;
                b1 = values.Length > 5 ? values[5] : 5;
                h1 = values.Length > 6 ? values[6] : 6;
            }
        }
        /// <summary>
        /// Base copies the shared dimensions; only the four C4-specific values are copied here.
        /// </summary>
        public C4_Profile(C4_Profile clone):base(clone)
        {
            r = clone.R;
            c = clone.C;
            b1 = clone.B1;
            h1 = clone.H1;
        }
        #endregion
    }
}
