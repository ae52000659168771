/*
 * Item with an internal ProjectGuid and an external string guid, raising change notices.
 */
using ValvoNia.Base;
using System.ComponentModel;

namespace NormeLin.Plm
{
    public interface IProjectGuidItem : INotifyPropertyChanged
    {
        ProjectGuid InternalGuid { get; set; }
        string ExternalGuid { get; set; }
    }
}
