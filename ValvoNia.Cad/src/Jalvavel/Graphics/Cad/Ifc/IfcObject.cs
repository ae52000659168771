/*
 * Keeps one IFC part's geometry and turns it into solids. The constructors fill the inherited
 * geometry list, either directly or by choosing lists from a dictionary keyed by guid, and fix the
 * IFC version. Build then picks the modeler for that version and runs it. The accessors filter the
 * inherited geometry and solid lists down to IFC-sourced entries. GetSolid builds a part import
 * modeler on demand and caches its solid.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.IfcAnalyzer;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;
using ValvoNia.Cad.Ifc;
using Jalvavel.Graphics.Cad.Ifc2x3;
using System;
using System.Collections.Generic;

namespace Jalvavel.Graphics.Cad.Ifc
{
    /// <summary>
    /// Ifc 단품의 정보를 읽어서 유지시킨다.
    /// </summary>
    public sealed class IfcObject : CadObject, ICloneable
    {
        /// <summary>
        /// Set only by the constructors; Build reads it to decide which modeler to create.
        /// </summary>
        private IfcVersion _version;
        /// <summary> Ifc 파일의 IfcVersion.</summary>
        public IfcVersion Version
        {
            get { return _version; }
        }
        public override CadSource CadSource
        {
            get { return CadSource.IFC; }
        }
        public override CadModelingType ModelingType
        {
            get
            {
                return CadModelingType.Solids;
            }
        }
        /// <summary>
        /// Cache filled by the first GetSolid call; later calls return it even when they pass a
        /// different isPlate.
        /// </summary>
        private Solid _solid = null;

        /// <summary>
        /// Stays null until GetSolid runs without a cached solid, so PartModeler returns null
        /// before that.
        /// </summary>
        private IfcPartImportModeler _importer = null;
        public override CadObjectType ObjectType
        {
            get
            {
                if(geometries != null)
                {
                    // Only the first entry counts: its CadType name is parsed as a CadObjectType,
                    // and a name with no match leaves the enum's default value. An empty list
                    // falls through to Unknown.
                    foreach (var data in geometries)
                    {
                        CadObjectType type = CadObjectType.Unknown;
                        System.Enum.TryParse<CadObjectType>(data.CadType.ToString(), out type);
                        return type;
                    }
                }
                return CadObjectType.Unknown;
            }
        }
        /// <summary> Ifc Cad 3D Geomtry </summary>
        public List<IfcCad3D> Geometries
        {
            get
            {
                if (geometries != null)
                {
                    // A new list is built on every call; entries from other sources are skipped,
                    // and IFC-sourced entries are cast to IfcCad3D.
                    List<IfcCad3D> results = new List<IfcCad3D>();
                    foreach (var data in geometries)
                    {
                        if (data.Source == CadSource.IFC)
                        {
                            results.Add((IfcCad3D)data);
                        }
                    }
                    return results;
                }
                return null;
            }
        }

        /// <summary>
        /// Ifc 모델링 자료.
        /// </summary>
        public IfcModeler Modeler
        {
            get
            {
                // Yields null unless a modeler exists and its CadObject comes from IFC.
                if (modeler != null)
                {
                    if (modeler.CadObject != null)
                    {
                        if (modeler.CadObject.CadSource == CadSource.IFC)
                        {
                            return (IfcModeler)modeler;
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Ifc 에서 Cad 로의 변경을 통한 Body 연산을 사용한 부품단위의 Solid.
        /// </summary>
        public IfcPartImportModeler PartModeler { get { return _importer; } }
        /// <summary>
        /// Ifc를 읽어서 모델링용으로 변경한 데이타를 사용한 생성자.
        /// </summary>
        public IfcObject(List<Cad3D> geometries, string guid, IfcVersion version) : base(geometries, guid)
        {
            _version = version;
        }

        public IfcObject(Dictionary<string, List<IfcCad3D>> geometries, string guid, IfcVersion version) : base(guid)
        {
            _version = version;
            this.geometries = new List<Cad3D>();
            // Keeps the list whose key equals guid. With a null or empty guid, only the first key
            // in enumeration order is taken before the loop stops. For example, guid "" with keys
            // A and B keeps only A's list, while an unmatched guid leaves the list empty.
            foreach (string key in geometries.Keys)
            {
                if (key == this.guid ||
                    string.IsNullOrEmpty(this.guid))
                {
                    foreach (var data in geometries[key])
                    {
                        this.geometries.Add(data);
                    }
                    if (string.IsNullOrEmpty(this.guid))
                    {
                        break;
                    }
                }
            }
        }
        public IfcObject(IfcObject clone) : base(clone)
        {
            // Geometry and the other shared state are copied by the base copy constructor; only
            // the version is set here.
            this._version = clone.Version;
        }
        public override object Clone()
        {
            return new IfcObject(this);
        }
        public override void Build()
        {
            switch (_version)
            {
                // Unknown is built with the IFC2X3 modeler as well; any other version leaves
                // modeler unset, so Run is skipped.
                case IfcVersion.IFC2X3:
                case IfcVersion.Unknown:
                    {
                        modeler = new Ifc2x3.IfcModeler(this);
                    }
                    break;
            }
            // Versions without a case leave modeler unset, so nothing runs.
            if (modeler != null)
            {
                modeler.Run();
            }
        }

        public List<CadSolid> GetSolids(CadGeometryType type)
        {
            if (solids != null)
            {
                // Stays null when solids is empty, so callers get null both for a missing list and
                // for an empty one.
                List<CadSolid> results = null;
                if (solids.Count > 0)
                {
                    results = new List<CadSolid>();
                    foreach (CadSolid solid in solids)
                    {
                        // Solids without geometry, from another source, or of another CadType are
                        // left out.
                        if (solid.Geometry != null)
                        {
                            if (solid.Geometry.Source == CadSource.IFC)
                            {
                                if (solid.Geometry.CadType == type)
                                {
                                    results.Add(solid);
                                }
                            }
                        }
                    }
                }
                return results;
            }
            return null;
        }

        public Solid GetSolid(bool isPlate)
        {
            if(_solid != null)
            {
                return _solid;
            }
            // A fresh importer is created on each uncached call and kept for PartModeler.
            _importer = new IfcPartImportModeler(this);
            _solid = _importer.GetPartSolid(isPlate);
            return _solid;
        }
    }
}
