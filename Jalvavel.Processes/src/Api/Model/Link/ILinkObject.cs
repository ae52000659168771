using System.Windows.Forms;
using ValvoNia.Base;

namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkObject
    {
        bool HasOptions { get; }
        
        string Name { get; }


        /// <summary>
        /// Allows to attribute a set of option to a link object
        /// </summary>
        void SetOptions(LinkOptions options);

        /// <summary>
        /// Pairs with SetOptions; SerializeOptions and DeserializeOptions carry the same options as
        /// XML text.
        /// </summary>
        LinkOptions GetOptions();

        DialogResult ShowDialogOptions();

        string SerializeOptions();

        void DeserializeOptions(string xml);

        /// <summary>
        /// Checked before the link is used.
        /// </summary>
        bool CheckLicense();
    }
}
