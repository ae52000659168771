/*
 * Holds four settings, each choosing a CamConvertPartPropertyName for the project, drawing,
 * assembly and part roles; the last three start at Drawing, Mark and Pos.
 */
namespace Jalvavel.Fnc
{
    public class CamConvertOptions
    {
        /// <summary>
        /// Has no initializer, so ProjectProperty starts at the enum's default value unless a
        /// caller sets it.
        /// </summary>
        CamConvertPartPropertyName _ProjectProperty;

        public CamConvertPartPropertyName ProjectProperty
        {
            get { return _ProjectProperty; }
            set { _ProjectProperty = value; }
        }

        CamConvertPartPropertyName _DrawingProperty = CamConvertPartPropertyName.Drawing;

        public CamConvertPartPropertyName DrawingProperty
        {
            get { return _DrawingProperty; }
            set { _DrawingProperty = value; }
        }

        CamConvertPartPropertyName _AssemblyProperty = CamConvertPartPropertyName.Mark;

        public CamConvertPartPropertyName AssemblyProperty
        {
            get { return _AssemblyProperty; }
            set { _AssemblyProperty = value; }
        }

        CamConvertPartPropertyName _PartProperty = CamConvertPartPropertyName.Pos;

        public CamConvertPartPropertyName PartProperty
        {
            get { return _PartProperty; }
            set { _PartProperty = value; }
        }

    }
}
