namespace ValvoNia.Cad.Ifc
{
    /// <summary>
    /// Texts of the IFC import error log entries: each nested class gives its text through
    /// ToString, so a log line is built as new IfcError.X().ToString() + name + ...
    /// </summary>
    internal static class IfcError
    {
        /// <summary>Between the exception type and its message.</summary>
        internal class DefaultSpace { public override string ToString() => " : "; }

        /// <summary>Start of an entry for a failure in a conversion method, before the part name.</summary>
        internal class Method { public override string ToString() => "IFC import, part "; }

        /// <summary>Start of an entry for a failure in a step of a conversion method.</summary>
        internal class SubMethod { public override string ToString() => "IFC import (step), part "; }

        /// <summary>Start of an entry for a failure in a sub-step of a conversion method.</summary>
        internal class SubMethodSubMethod { public override string ToString() => "IFC import (sub-step), part "; }

        internal class IfcExceptionOccurredFile { public override string ToString() => ": exception while reading the product family from the IFC file"; }
        internal class IfcExceptionOccurredDescription { public override string ToString() => "IFC product family"; }
        internal class IfcExceptionOccurredProductFile { public override string ToString() => ": exception while reading the product from the IFC file"; }
        internal class IfcExceptionOccurredProductDescription { public override string ToString() => "IFC product"; }
        internal class IfcExceptionOccurredMaterialTypeFile { public override string ToString() => ": exception while reading the material type from the IFC file"; }
        internal class IfcExceptionOccurredMaterialTypeDescription { public override string ToString() => "IFC material type"; }
        internal class IfcExceptionOccurredMaterialFile { public override string ToString() => ": exception while reading the material from the IFC file"; }
        internal class IfcExceptionOccurredMaterialDescription { public override string ToString() => "IFC material"; }
    }
}
