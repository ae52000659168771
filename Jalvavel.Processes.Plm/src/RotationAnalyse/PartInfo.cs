/*
 * Counts tooling per tooling type and face, creating the inner face map for a type the first time
 * that type is added.
 */
namespace Jalvavel.Processes.Plm.RotationAnalyse {
    using System;
    using System.Collections.Generic;


    public class PartInfo : Dictionary<ToolingType, ToolingFaces> {
        public PartInfo() : base() {
        }

        /// <summary>
        /// Quantities add up, so adding (type, Web, 2) and then (type, Web, 3) leaves 5 for that
        /// pair.
        /// </summary>
        public void AddTooling(ToolingType toolingType, ToolingFace toolingface, int quantity = 1) {
            // Zero or negative quantities are rejected before anything is stored.
            if (quantity < 1) {
                throw new ArgumentOutOfRangeException(abc.lch(19199));
            }

            ToolingFaces faces = null;

            if (base.ContainsKey(toolingType)) {
                faces = base[toolingType];
            } else {
                faces = new ToolingFaces();
                base.Add(toolingType, faces);
            }

            if (faces.ContainsKey(toolingface)) {
                faces[toolingface] = faces[toolingface] + quantity;
            } else {
                faces.Add(toolingface, quantity);
            }
        }
    }
}
