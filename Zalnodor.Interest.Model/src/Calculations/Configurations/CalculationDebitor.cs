/*
 * Stores the debitor of one saved calculation as a separate entity whose primary key is also its
 * foreign key, tying it one-to-one to its configuration.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zalnodor.Interest.Model.ViewModels.Shared;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    /// <summary>
    /// Shares its Id with the configuration it belongs to.
    /// </summary>
    public class CalculationDebitor
    {
        /// <summary>
        /// The key is not generated independently but taken from the related Configuration.
        /// </summary>
        [Key, ForeignKey("Configuration")]
        public int Id { get; set; }

        public string Name { get; set; }

        public string Adress { get; set; }

        public string Email { get; set; }

        public string Telephone { get; set; }

        public string Rest { get; set; }

        public virtual CalculationConfiguration Configuration { get; set; }

        public CalculationDebitor()
        {
        }

        /// <summary>
        /// Copies the person's contact fields only; Id and Configuration stay unset for the caller
        /// to attach, and a null person throws NullReferenceException.
        /// </summary>
        public CalculationDebitor(PersonViewModel person)
        {
            Name = person.Name;
            Adress = person.Adress;
            Email = person.Email;
            Telephone = person.Telephone;
            Rest = person.Rest;
        }
    }
}
