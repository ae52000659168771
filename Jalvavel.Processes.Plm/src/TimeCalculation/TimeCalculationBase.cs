/*
 * Abstract base for time calculations: subclasses supply the CAM object and the profile, and this
 * class derives a profile length and section from that profile for subclasses to use. Derived
 * classes override the parameterless Calculate, and the boolean overload can scale that result by
 * the workstation capacity. Dispose runs the subclass cleanup first and then drops the cached CAM
 * object.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using System;

namespace Jalvavel.Processes.Plm.TimeCalculation
{
    public abstract class TimeCalculationBase : IDisposable
    {
        Cam3D cam3D = null;
        /// <summary>
        /// Lazily caches the CAM object; if GetCam3D returns null, it is called again on the next
        /// access.
        /// </summary>
        protected Cam3D Cam3D => cam3D = cam3D == null ? GetCam3D() : cam3D;

        public int MatId { get; protected set; }
        public TimeCalculationParams Parameters { get; protected set; }
        public int TolId { get; protected set; }
        public int WsId { get; protected set; }

        protected double CalcTime(double length, double speed)
        {
            return TimeCalculationParams.CalcTime(length, speed);
        }
        /// <summary>
        /// Returns 0 when there is no profile.
        /// </summary>
        protected double GetProfileSection()
        {
            double pSection = 0;

            Profile profile = GetProfile();
            if (profile != null)
                pSection = profile.Section;

            return pSection;
        }
        /// <summary>
        /// Builds a length from the profile dimensions by category, e.g. a U profile with height
        /// 100 and width 50 gives 100 + 2·50 = 200. Returns 0 for a null profile or a category not
        /// listed.
        /// </summary>
        protected double GetProfileLength()
        {
            double length = 0;

            Profile profile = GetProfile();
            if (profile != null)
            {
                Profile_Category category = profile.GetProfileCategory();

                // Kanal, Steg-L, Breitflanschträger
                if (category == Profile_Category.U ||
                    category == Profile_Category.U_Eck ||
                    category == Profile_Category.H)
                {
                    length = (profile.GetHeight() +
                              profile.GetWidth() * 2.0);
                }

                // Rundprofil
                else if (category == Profile_Category.Circle)
                {
                    length = (profile.GetHeight() +
                              profile.GetWidth());
                }

                // Kreis
                else if (category == Profile_Category.Ring)
                {
                    length = (profile.GetHeight() +
                              profile.GetWidth()) *
                              2.0;
                }

                // Kreisring
                else if (category == Profile_Category.Toroidal)
                {
                    // For this category the result is 2π times the height.
                    length = Math.PI *
                             2.0 *
                             profile.GetHeight();
                }

                // Flachprofil
                else if (category == Profile_Category.FlatSectionSteel)
                {
                    length = profile.GetHeight();
                }

                // Trapez
                else if (category == Profile_Category.Stainless_steel_products)
                {
                    length = (profile.GetHeight() +
                              profile.GetBottomWidth() +
                              profile.GetTopWidth());
                }
            }

            return length;
        }

        protected abstract Cam3D GetCam3D();
        protected abstract Profile GetProfile();

        public virtual double Calculate()
        {
            return 0;
        }
        public double Calculate(bool withCapacity = false)
        {
            // With no arguments, this call resolves to the virtual overload above, not back to
            // this method.
            double result = Calculate();

            if (withCapacity)
            {
                double wsCapacity = Parameters.GetWsCapacity(WsId);

                // Capacities of 0 or below are ignored. At capacity 80 a result of 10 becomes 10 +
                // 10·0.2 = 12; at 100 it is unchanged, and above 100 it shrinks.
                if (wsCapacity > 0)
                    result = result + result * ((100.0 - wsCapacity) / 100.0);
            }

            return result;
        }

        public void Dispose()
        {
            // Runs before the cache is cleared, so OnDispose can still use the CAM object.
            OnDispose();

            cam3D = null;
        }
        public abstract void OnDispose();
    }
}
