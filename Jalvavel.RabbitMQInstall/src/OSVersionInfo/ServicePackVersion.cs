using System;

namespace Jalvavel.RabbitMQInstall.OSVersionInfo
{
    /// <summary>
    /// The revision level of a service pack. 
    /// </summary>
    public class ServicePackVersion
    {
        /// <summary>
        ///The major version number of a service pack. 
        /// </summary>
        public int Major { get; private set; }

        /// <summary>
        ///The minor version number of a service pack. 
        /// </summary>
        public int Minor { get; private set; }


        /// <summary>
        /// Initializes a new instance of the ServicePackVersion class with major and minor values set to zero.
        /// </summary>
        public ServicePackVersion()
        {
        }


        /// <summary>
        /// Initializes a new instance of the ServicePackVersion class using the specified major and minor values.
        /// </summary>
        /// <param name="major">The major version number.</param>
        /// <param name="minor">The minor version number.</param>
        /// <exception cref="ArgumentOutOfRangeException">Major version is less than zero. - or - Minor version is less than zero.</exception>
        public ServicePackVersion(int major, int minor)
        {
            // Negative parts are rejected here, so ToString and the comparison operators can rely
            // on both Major and Minor being zero or more.
            if (major < 0)
            {
                throw new ArgumentOutOfRangeException("Major");
            }

            if (minor < 0)
            {
                throw new ArgumentOutOfRangeException("Minor");
            }

            this.Major = major;
            this.Minor = minor;
        }


        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>True if both ServicePackVersion have the same Major and the same Minor.</returns>
        public override bool Equals(object obj)
        {
            // The "as" cast yields null for a null argument and for any other type, so both cases
            // return false instead of throwing.
            ServicePackVersion servicePack = obj as ServicePackVersion;
            // The cast to object keeps this check from calling the overloaded == operator, which
            // would in turn call Equals and recurse.
            if ((object)servicePack == null)
            {
                return false;
            }

            return servicePack.Major == this.Major && servicePack.Minor == this.Minor;

        }


        /// <summary>
        /// Returns a hash code value for this instance.
        /// </summary>
        /// <returns>A hash code value for this instance.</returns>
        public override int GetHashCode()
        {
            // Only Major feeds the hash; versions equal under Equals share a Major, so they always
            // share a hash code. For example, 2.0 and 2.1 collide but still compare unequal.
            return this.Major;
        }


        /// <summary>
        /// Return a string represendation of this instance.
        /// If Major is equal to 0, "(No Service Pack)" else "Service Pack Major[.Minor]".
        /// </summary>
        public override string ToString()
        {
            // The parameterless constructor leaves Major at 0, so a default instance prints "(No
            // Service Pack)" whatever its Minor. For example, 0.5 also prints "(No Service Pack)".
            if (this.Major == 0)
                return ("(No Service Pack)");

            if (this.Major > 0)
            {
                if (this.Minor == 0)
                {
                    // A zero Minor is left off, so 2.0 prints "Service Pack 2" and 2.1 prints
                    // "Service Pack 2.1".
                    return string.Format("Service Pack {0}", this.Major);
                }
                else if (this.Minor > 0)
                {
                    return string.Format("Service Pack {0}.{1}", this.Major, this.Minor);
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Indicates whether two operating system service pack version are equal
        /// </summary>
        /// <param name="obj1">First ServicePackVersion</param>
        /// <param name="obj2">Second ServicePackVersion</param>
        /// <returns>True is both ServicePackVersion has the same Major and the same Minor.</returns>
        public static bool operator ==(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            // Each operand is cast to object so these null tests do not call == on this type again
            // and recurse. Two nulls count as equal.
            if ((object)obj1 == null && (object)obj2 == null)
            {
                return true;
            }

            if ((object)obj1 != null && (object)obj2 == null)
            {
                return false;
            }

            if ((object)obj1 == null && (object)obj2 != null)
            {
                return false;
            }


            // Both operands are non-null here, so the comparison falls to Equals, which compares
            // Major and Minor.
            return obj1.Equals(obj2);
        }


        /// <summary>
        /// Indicates whether two operating system service pack version are different. 
        /// </summary>
        /// <param name="obj1">First ServicePackVersion</param>
        /// <param name="obj2">Second ServicePackVersion</param>
        public static bool operator !=(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Indicates whether an operating system service pack version is superior to another
        /// </summary>
        /// <param name="obj1">First ServicePackVersion</param>
        /// <param name="obj2">Second ServicePackVersion</param>
        /// <returns>Return true if first ServicePackVersion is greater than the second one.</returns>
        public static bool operator >(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            // These null tests use the overloaded == and !=, which handle null without calling a
            // member. A null version sorts below any non-null one.
            if (obj1 == null && obj2 == null)
            {
                return false;
            }

            if (obj1 != null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null && obj2 != null)
            {
                return false;
            }

            // Major decides first and Minor only breaks a tie, so 3.0 > 2.9 and 2.1 > 2.0.
            if (obj1.Major > obj2.Major)
            {
                return true;
            }
            else if (obj1.Major < obj2.Major)
            {
                return false;
            }
            else if (obj1.Major == obj2.Major)
            {
                if (obj1.Minor > obj2.Minor)
                {
                    return true;
                }
                else if (obj1.Minor < obj2.Minor)
                {
                    return false;
                }
                else if (obj1.Minor == obj2.Minor)
                {
                    return false;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Indicates whether an operating system service pack version is inferior to another
        /// </summary>
        /// <param name="obj1">First ServicePackVersion</param>
        /// <param name="obj2">Second ServicePackVersion</param>
        /// <returns>Return true if first ServicePackVersion is lower than the second one.</returns>
        public static bool operator <(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            // A null version is less than any non-null one, and two nulls are not less than each
            // other, which mirrors operator >.
            if (obj1 == null && obj2 == null)
            {
                return false;
            }

            if (obj1 != null && obj2 == null)
            {
                return false;
            }

            if (obj1 == null && obj2 != null)
            {
                return true;
            }

            if (obj1.Major < obj2.Major)
            {
                return true;
            }
            else if (obj1.Major > obj2.Major)
            {
                return false;
            }
            else if (obj1.Major == obj2.Major)
            {
                if (obj1.Minor < obj2.Minor)
                {
                    return true;
                }
                else if (obj1.Minor > obj2.Minor)
                {
                    return false;
                }
                else if (obj1.Minor == obj2.Minor)
                {
                    return false;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Indicates whether an operating system service pack version is superior or equal to another
        /// </summary>
        /// <param name="obj1">First ServicePackVersion</param>
        /// <param name="obj2">Second ServicePackVersion</param>
        /// <returns>Return true if first ServicePackVersion is greather or equal than the second one.</returns>
        public static bool operator >=(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            // Two nulls count as equal here, so >= returns true for them, matching the ==
            // operator.
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 != null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null && obj2 != null)
            {
                return false;
            }

            if (obj1.Major > obj2.Major)
            {
                return true;
            }
            else if (obj1.Major < obj2.Major)
            {
                return false;
            }
            else if (obj1.Major == obj2.Major)
            {
                if (obj1.Minor > obj2.Minor)
                {
                    return true;
                }
                else if (obj1.Minor < obj2.Minor)
                {
                    return false;
                }
                else if (obj1.Minor == obj2.Minor)
                {
                    return true;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Indicates whether an operating system service pack version is inferior or equal to another
        /// </summary>
        /// <param name="obj1">First ServicePackVersion</param>
        /// <param name="obj2">Second ServicePackVersion</param>
        /// <returns>Return true if first ServicePackVersion is lower or equal than the second one.</returns>
        public static bool operator <=(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            // A null is less than or equal to anything, including another null.
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 != null && obj2 == null)
            {
                return false;
            }

            if (obj1 == null && obj2 != null)
            {
                return true;
            }

            if (obj1.Major < obj2.Major)
            {
                return true;
            }
            else if (obj1.Major > obj2.Major)
            {
                return false;
            }
            else if (obj1.Major == obj2.Major)
            {
                if (obj1.Minor < obj2.Minor)
                {
                    return true;
                }
                else if (obj1.Minor > obj2.Minor)
                {
                    return false;
                }
                else if (obj1.Minor == obj2.Minor)
                {
                    return true;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
    }
}
