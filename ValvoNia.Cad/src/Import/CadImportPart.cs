/*
 * Holds the state of one part imported from a CAD file: its 3D data, its import errors, its
 * nomenclature and a table of extra header attributes keyed by entity and property. The Cam3D,
 * Errors and Nomenclature setters raise PropertyChanged only when a different reference is
 * assigned, so bound listeners see one event per real change. The constructor builds a fresh
 * nomenclature, an import-type Cam3D and an empty error set, then checks the nomenclature's
 * values. Once the header table is filled, UpdateNomenclatureWithUDA copies the supported entries
 * into the nomenclature.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Import
{
    public abstract class CadImportPart : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once by the constructor and never replaced, so it always names the file this part
        /// was read from.
        /// </summary>
        public readonly CadImportFile CadFile;

        protected Cam3D.Cam3D cam3D;
        public Cam3D.Cam3D Cam3D
        {
            get
            {
                return cam3D;
            }
            set
            {
                if (cam3D != value)
                {
                    cam3D = value;
                    OnPropertyChanged();
                }
            }
        }

        protected CadImportErrorHashSet errors;
        public CadImportErrorHashSet Errors
        {
            get
            {
                return errors;
            }
            set
            {
                if (errors != value)
                {
                    errors = value;
                    OnPropertyChanged();
                }
            }
        }

        protected CadImportNomenclature nomenclature;
        public CadImportNomenclature Nomenclature
        {
            get
            {
                return nomenclature;
            }
            set
            {
                if (nomenclature != value)
                {
                    nomenclature = value;
                    // Each newly assigned nomenclature is checked before listeners are told about
                    // it.
                    nomenclature.CheckValues();
                    OnPropertyChanged();
                }
            }
        }

        public string PartName
        {
            get
            {
                // Reads the backing field, so it reflects any Part name written later by
                // UpdateNomenclatureWithUDA.
                return nomenclature.Part;
            }
        }

        /// <summary>
        /// Subclasses override this to report a complex part; the base part is never complex.
        /// </summary>
        public virtual bool IsComplex
        {
            get
            {
                return false;
            }
        }

        public Dictionary<(PlmEntity, PlmProperty), string> AdditionnalHeaderAttributes
        {
            get
            {
                return additionnalHeaderAttributes;
            }
        }

        protected Dictionary<(PlmEntity, PlmProperty), string> additionnalHeaderAttributes = new Dictionary<(PlmEntity, PlmProperty), string>();

        public CadImportPart(CadImportFile cadFile)
        {
            CadFile = cadFile;
            nomenclature = new CadImportNomenclature(this);
            cam3D = new Cam3D.Cam3D(Cam3DType.Import);
            errors = new CadImportErrorHashSet();
            nomenclature.CheckValues();
            additionnalHeaderAttributes = new Dictionary<(PlmEntity, PlmProperty), string>();
        }

        /// <summary>
        /// With no errors, all three overloads return false; the other two narrow the match to one
        /// level, then to one level plus one message.
        /// </summary>
        public bool HasError()
        {
            return errors.Count() > 0;
        }
        public bool HasError(CadImportErrorLevel level)
        {
            return
                    errors
                        .Where(e => e.ErrorLevel == level)
                        .Count() > 0;
        }
        public bool HasError(CadImportErrorLevel level, CadImportErrorMessage message)
        {
            return
                    errors
                        .Where(e => e.ErrorLevel == level && e.Message == message)
                        .Count() > 0;
        }
        /// <summary>
        /// Each key is routed by its entity, and entities other than these four are skipped. For
        /// Project, Drawing and Assembly only the Name property is applied. For example, a key of
        /// (Assembly, Description) changes nothing, while (Assembly, Name) with value v sets
        /// Nomenclature.Assembly to v. These writes go through the Nomenclature property, which is
        /// not reassigned here, so they raise no PropertyChanged event from this class.
        /// </summary>
        public void UpdateNomenclatureWithUDA()
        {
            foreach ((PlmEntity, PlmProperty) key in additionnalHeaderAttributes.Keys)
            {
                switch (key.Item1)
                {
                    case PlmEntity.Project:
                        SetProjectNomenclature(key.Item2, additionnalHeaderAttributes[key]);
                        break;
                    case PlmEntity.Drawing:
                        SetDrawingNomenclature(key.Item2, additionnalHeaderAttributes[key]);
                        break;
                    case PlmEntity.Assembly:
                        SetAssemblyNomenclature(key.Item2, additionnalHeaderAttributes[key]);
                        break;
                    case PlmEntity.Part:
                        SetPartNomenclature(key.Item2, additionnalHeaderAttributes[key]);
                        break;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Nothing is raised when there are no subscribers.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetProjectNomenclature(PlmProperty plmProperty, string value)
        {
            if (plmProperty == PlmProperty.Name) Nomenclature.Project = value;
        }
        private void SetDrawingNomenclature(PlmProperty plmProperty, string value)
        {
            if (plmProperty == PlmProperty.Name) Nomenclature.Drawing = value;
        }
        private void SetAssemblyNomenclature(PlmProperty plmProperty, string value)
        {
            if (plmProperty == PlmProperty.Name) Nomenclature.Assembly = value;
        }
        private void SetPartNomenclature(PlmProperty plmProperty, string value)
        {
            // Part entries accept more properties than the other entities; any property not listed
            // here is ignored.
            switch (plmProperty)
            {
                case PlmProperty.Name:
                    Nomenclature.Part = value;
                    break;
                case PlmProperty.Description:
                    Nomenclature.Description = value;
                    break;
                case PlmProperty.Comment1:
                    Nomenclature.Comment1 = value;
                    break;
                case PlmProperty.Comment2:
                    Nomenclature.Comment2 = value;
                    break;
                case PlmProperty.Comment3:
                    Nomenclature.Comment3 = value;
                    break;
                case PlmProperty.Comment4:
                    Nomenclature.Comment4 = value;
                    break;
                case PlmProperty.Painting:
                    // Painting and treatment are built straight from the raw attribute text and
                    // wrapped in their view types.
                    Nomenclature.Painting = new PaintingView(new Painting(value));
                    break;
                case PlmProperty.Treatment:
                    Nomenclature.Treatment = new TreatmentView(new Treatment(value));
                    break;
                case PlmProperty.Material:
                    // The density is fixed at 7.85 whatever material name the attribute carries.
                    Nomenclature.Material = new MaterialView(new Material(value) { Density = 7.85 });
                    break;
            }
        }
    }
}
