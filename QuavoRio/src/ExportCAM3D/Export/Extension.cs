using Core = ValvoNia;
using ValvoNia.Base.Tools;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System.Collections;

namespace QuavoRio.ExportCAM3D.Export
{
    /// <summary>
    /// Extension methods that turn Tekla API objects into Jalvavel geometry types and read part
    /// properties.
    /// </summary>
    public static class Extension
    {
        /// <summary>
        /// Devolver el nombre de una pieza
        /// </summary>
        /// <param name="iPart"></param>
        /// <returns></returns>
        public static string GetPartName(this IPart iPart)
        {
            var reportProperties = new ArrayList();
            var itemProperties = new Hashtable();
            var partName = string.Empty;
            reportProperties.Add("NAME");
            // Only the NAME report property is asked for; when the model does not return it, the
            // result is an empty string.
            iPart.GetStringReportProperties(reportProperties, ref itemProperties);
            if (itemProperties.ContainsKey("NAME"))
            {
                partName = itemProperties["NAME"].ToString();
                // The raw value is converted with Encoding.ToUnicode only when it is not empty, so
                // an empty name stays empty.
                if (!string.IsNullOrEmpty(partName)) partName = Encoding.ToUnicode(partName);
            }

            return partName;
        }

        /// <summary>
        /// Convertir a Point3D
        /// </summary>
        /// <param name="ipoint"></param>
        /// <returns></returns>
        public static Core.Cad.Geometry.Geometry3D.Point3D AsPoint3D(this IPoint ipoint) { return new Core.Cad.Geometry.Geometry3D.Point3D(ipoint.X, ipoint.Y, ipoint.Z); }

        /// <summary>
        /// Convertir a Vector3D
        /// </summary>
        /// <param name="ivector"></param>
        /// <returns></returns>
        public static Core.Cad.Geometry.Geometry3D.Vector3D AsVector3D(this IVector ivector) { return new Core.Cad.Geometry.Geometry3D.Vector3D(ivector.X, ivector.Y, ivector.Z); }

        /// <summary>
        /// Convertir a Vector3D
        /// </summary>
        /// <param name="ipoint"></param>
        /// <returns></returns>
        public static Core.Cad.Geometry.Geometry3D.Vector3D AsVector3D(this IPoint ipoint) { return new Core.Cad.Geometry.Geometry3D.Vector3D(ipoint.X, ipoint.Y, ipoint.Z); }

        /// <summary>
        /// Convetir a CoordinateSystem3D
        /// </summary>
        /// <param name="ics"></param>
        /// <returns></returns>
        public static Core.Cad.Geometry.Geometry3D.CoordinateSystem3D AsCoordinateSystem3D(this ICoordinateSystem ics) { return new Core.Cad.Geometry.Geometry3D.CoordinateSystem3D(ics.Origin.AsPoint3D(), ics.AxisX.AsVector3D(), ics.AxisY.AsVector3D()); }
    }
}
