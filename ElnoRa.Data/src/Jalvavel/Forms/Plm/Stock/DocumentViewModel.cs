/*
 * Wraps a document DTO as an editable view model. Most setters go through SetPropertyValue with a
 * PropertySetter bound to this object, while FullPath, SetId and the read-only properties touch
 * the DTO directly. Icon and Hash are byte arrays to callers but are stored in the DTO as Base64
 * text, converted on each get and set. The owning DocumentViewModelList is attached when the item
 * is inserted. That list decides whether every property is read-only and can suppress change
 * notifications, though HasChanged is still set on each RaisePropertyChanged call.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Documents;
using ZalneBex.Enums.Documents;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock
{
    using Strings = ai;

    /// <summary>
    /// Represents the ViewModel object for a IDocumentDto
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, HasChanged={this.HasChanged}")]
    internal class DocumentViewModel :
        ViewModelObjectBase<IDocumentDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Set by DocumentViewModelList.InsertItem and null while the item belongs to no list; in
        /// that case IsReadOnlyProperty returns false and RaisePropertyChanged always forwards to
        /// the base class.
        /// </summary>
        private DocumentViewModelList _viewModelList;
        /// <summary>
        /// Assigned only in the constructors and never null afterwards, because the DTO constructor
        /// rejects null and the default constructor creates a DocumentDto.
        /// </summary>
        private IDocumentDto _modelObject;

        /// <summary>
        /// The absolute <see cref="FullPath"/> of the file.
        /// </summary>
        public string FullPath
        {
            get { return ModelObject.FullPath; }
            // Writes straight to the DTO without SetPropertyValue, unlike the other editable
            // properties here.
            set { ModelObject.FullPath = value; }
        }

        internal DocumentViewModelList ViewModelList { get => _viewModelList; set => _viewModelList = value; }

        private bool _hasChanged;
        /// <summary>
        /// Becomes true on every RaisePropertyChanged call, even when the list suppresses the
        /// event; nothing in these files resets it to false.
        /// </summary>
        public bool HasChanged { get => _hasChanged; set => _hasChanged = value; }
        /// <summary>
        /// Always false, since no validation state is kept for a document.
        /// </summary>
        public bool HasError => false;
        /// <summary>
        /// Lock status of the file
        /// </summary>
        public int Lock { get { return ModelObject.Lock; } }
        /// <summary>
        /// Local Id
        /// </summary>
        public override int Id => ModelObject.Id;
        /// <summary>
        /// <see cref="IDocumentDto.CompanyId"/>
        /// </summary>
        public int CompanyId
        {
            get { return ModelObject.CompanyId; }
            // Every editable property below follows this pattern: SetPropertyValue gets a factory
            // for a PropertySetter tied to this view model, the new value, a second looked-up
            // string and true.
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(753)), value, Strings.cfe(4758), true); }
        }
        /// <summary>
        /// <see cref="IDocumentDto.Name"/>
        /// </summary>
        public string Name
        {
            get { return ModelObject.Name; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(669)), value, Strings.cfe(4657), true); }
        }
        /// <summary>
        /// <see cref="IDocumentDto.Number"/>
        /// </summary>
        public int Number
        {
            get { return ModelObject.Number; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(666)), value, Strings.cfe(5070), true); }
        }

        /// <summary>
        /// <see cref="IDocumentDto.Revision"/>
        /// </summary>
        public int Revision => ModelObject.Revision;
        /// <summary>
        /// <see cref="IDocumentDto.FileName"/>
        /// </summary>
        public string FileName
        {
            get { return ModelObject.FileName; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(659)), value, Strings.cfe(5077), true); }
        }
        /// <summary>
        /// <see cref="IDocumentDto.Guid"/>
        /// </summary>
        public string Guid => ModelObject.Guid;
        /// <summary>
        /// <see cref="IDocumentDto.Author"/>
        /// </summary>
        public string Author
        {
            get { return ModelObject.Author; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(676)), value, Strings.cfe(5102), true); }
        }
        /// <summary>
        /// <see cref="IDocumentDto.Size"/>
        /// </summary>
        public int? Size
        {
            get { return ModelObject.Size; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(675)), value, Strings.cfe(5093), true); }
        }
        /// <summary>
        /// <see cref="IDocumentDto.CreationTime"/>
        /// </summary>
        public DateTime CreationTime
        {
            get { return ModelObject.CreationTime; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(696)), value, Strings.cfe(4928), true); }
        }
        /// <summary>
        /// <see cref="IDocumentDto.LastWriteTime"/>
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return ModelObject.LastWriteTime; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(589)), value, Strings.cfe(4988), true); }
        }

        public DateTime CreationDate
        {
            get { return ModelObject.CreationDate; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(592)), value, Strings.cfe(4865), true); }
        }

        public DateTime ModificationDate
        {
            get { return ModelObject.ModificationDate; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(613)), value, Strings.cfe(4886), true); }
        }



        /// <summary>
        /// <see cref="IDocumentDto.Icon"/>
        /// </summary>
        public byte[] Icon
        {
            // Decodes on each read, so every call returns a new array. A null DTO value yields
            // null, and text that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException.
            get { return ModelObject.Icon != null ? Convert.FromBase64String(ModelObject.Icon) : null; }
            set
            {
                // Encodes before storing; for example, the bytes {1, 2, 3} become "AQID". Null
                // passes through as null.
                var encoded = value != null ? Convert.ToBase64String(value) : null;
                SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(630)), encoded, Strings.cfe(4903), true);
            }
        }
        /// <summary>
        /// <see cref="IDocumentDto.TypeName"/>
        /// </summary>
        public string TypeName
        {
            get { return ModelObject.TypeName; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(627)), value, Strings.cfe(4311), true); }
        }


        /// <summary>
        /// <see cref="IDocumentDto.Hash"/>
        /// </summary>
        public byte[] Hash
        {
            // Uses the same Base64 round trip as Icon, including null handling and the new array
            // on each read.
            get { return ModelObject.Hash != null ? Convert.FromBase64String(ModelObject.Hash) : null; }
            set
            {
                var encoded = value != null ? Convert.ToBase64String(value) : null;
                SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(516)), encoded, Strings.cfe(5968), true);
            }
        }
        /// <summary>
        /// <see cref="IDocumentDto.Origin"/>
        /// </summary>
        public DocumentOrigins Origin
        {
            get { return ModelObject.Origin; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(539)), value, Strings.cfe(5896), true); }
        }

        /// <summary>
        /// <see cref="IDocumentDto.OriginKey1"/>
        /// </summary>
        public int? OriginKey1
        {
            get { return ModelObject.OriginKey1; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(975)), value, Strings.cfe(5950), true); }
        }

        /// <summary>
        /// <see cref="IDocumentDto.OriginKey2"/>
        /// </summary>
        public int? OriginKey2
        {
            get { return ModelObject.OriginKey2; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(962)), value, Strings.cfe(5317), true); }
        }

        /// <summary>
        /// <see cref="IDocumentDto.OriginKey3"/>
        /// </summary>
        public string OriginKey3
        {
            get { return ModelObject.OriginKey3; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(981)), value, Strings.cfe(5351), true); }
        }

        /// <summary>
        /// <see cref="IDocumentDto.OriginKey4"/>
        /// </summary>
        public string OriginKey4
        {
            get { return ModelObject.OriginKey4; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(1000)), value, Strings.cfe(5260), true); }
        }

        /// <summary>
        /// <see cref="IDocumentDto.OriginKey5"/>
        /// </summary>
        public string OriginKey5
        {
            get { return ModelObject.OriginKey5; }
            set { SetPropertyValue(() => new PropertySetter<IDocumentDto>(this, Strings.cfe(995)), value, Strings.cfe(5274), true); }
        }


        /// <summary>
        /// The model object of the <see cref="DocumentViewModel"/>
        /// </summary>
        public override IDocumentDto ModelObject => _modelObject;

        [TradKeyWord("Document")]
        public override string DisplayName
        {
            get
            {
                // The format string receives Number as argument 0 and FileName as argument 1. An
                // unsaved document that was never inserted into a list therefore shows Number -1.
                return string.Format(Strings.cfe(5194), Number, FileName);
            }
        }

        /// <summary>
        /// Creates a fresh DTO with Number -1 and a new Guid string. Because the number is
        /// negative, InsertItem treats the item as unnumbered and assigns the next free number.
        /// </summary>
        public DocumentViewModel() : base()
        {
            _modelObject = new DocumentDto
            {
                Number = -1, Guid = System.Guid.NewGuid().ToString()
            };
        }

        public DocumentViewModel(IDocumentDto document)
        {
            // Rejects null so that ModelObject, which nearly every property dereferences, can
            // never be null.
            if (document == null)
            {
                throw new ArgumentNullException(Strings.cfe(5205));
            }

            _modelObject = document;
        }

        /// <summary>
        /// Writes the id directly to the DTO, bypassing SetPropertyValue and RaisePropertyChanged,
        /// so HasChanged is not touched. Non-positive ids and the current id are ignored; for
        /// example, SetId(0) or SetId(Id) leaves the DTO as it was.
        /// </summary>
        public void SetId(int newId)
        {
            if (newId <= 0) return;
            if (ModelObject.Id == newId) return;
            ModelObject.Id = newId;
        }

        public bool CanDeleteObject()
        {
            // Returns false for every document, whatever its state.
            return false;
        }

        /// <summary>
        /// propertyName is never consulted. Every property is read-only exactly when the item
        /// belongs to a list created read-only, and writable when it belongs to no list.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (!(this.ViewModelList == null))
            {
                if (this.ViewModelList.IsReadOnly) return true;
            }
            return false;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Marks the item changed before the suppression check. A list with
            // RaiseListChangedEvents off still leaves HasChanged true, while no event reaches the
            // base class.
            this.HasChanged = true;
            if (this.ViewModelList != null)
            {
                if (!this.ViewModelList.RaiseListChangedEvents) return;
            }
            base.RaisePropertyChanged(propertyName);
        }

    }
}
