using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Represents a contact object, with its data
    /// </summary>
    public interface IContact : ILogicObject
    {
        //Contact info section

        /// <summary>
        /// The contact id
        /// </summary>
        int Id { get; set; }
        /// <summary>
        /// The contact name. The last name
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// The first name
        /// </summary>
        string FirstName { get; set; }
        /// <summary>
        /// The description
        /// </summary>
        string Description { get; set; }
        /// <summary>
        /// The title
        /// </summary>
        Civility Title{ get; set; }
        /// <summary>
        /// The position
        /// </summary>
        string Function { get; set; }
        /// <summary>
        /// The phone number
        /// </summary>
        string Phone { get; set; }
        /// <summary>
        /// The fax number
        /// </summary>
        string Fax { get; set; }
        /// <summary>
        /// The first comment
        /// </summary>
        string Comment1 { get; set; }
        /// <summary>
        /// The second comment
        /// </summary>
        string Comment2 { get; set; }
        /// <summary>
        /// The third comment
        /// </summary>
        string Comment3 { get; set; }
        /// <summary>
        /// The Email
        /// </summary>
        string Email { get; set; }
        /// <summary>
        /// The second Email
        /// </summary>
        string Email2 { get; set; }
    }
}
