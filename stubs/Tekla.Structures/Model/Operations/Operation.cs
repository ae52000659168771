// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.Operations
{

    public static class Operation
    {
        /// <summary>Positions are worked out when asked for (PART_POS), so numbering is always up to date.</summary>
        public static bool IsNumberingUpToDate(ModelObject ModelObject) { return ModelStore.Current != null; }

        /// <summary>Inserts a copy of the object moved by the vector and returns it.</summary>
        public static ModelObject CopyObject(ModelObject Object, Vector CopyVector)
        {
            ModelObject stored = ModelStore.Open.Find(Object.Identifier);
            if (stored == null)
                return null;
            Matrix move = new Matrix();
            move[3, 0] = CopyVector.X;
            move[3, 1] = CopyVector.Y;
            move[3, 2] = CopyVector.Z;
            ModelObject copy = (ModelObject)ModelStore.Copy(stored, move, true);
            copy.Identifier = new Identifier();
            Matrix toLocal = ModelStore.Open.ToLocal, toGlobal = ModelStore.Open.ToGlobal;
            ModelStore.CopyFields(ModelStore.Copy(copy, toLocal, true), copy, new Matrix());
            return copy.Insert() ? ModelStore.Open.Read(ModelStore.Open.Find(copy.Identifier)) : null;
        }

        /// <summary>The host's NC (DSTV) writer: the stand-in has none, so no file is made.</summary>
        public static bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, Identifier PartID, out string DstvOutput,
            bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
        {
            DstvOutput = string.Empty;
            return false;
        }
    }
}
