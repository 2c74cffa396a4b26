/*
 * Shared view of either party to a calculation. Both constructors copy the same five fields, from
 * either the debitor or the creditor configuration type, so the two parties end up in one shape.
 */
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Model.ViewModels.Shared
{
    /// <summary>
    /// Debitor or creditor of a calculation.
    /// </summary>
    public class PersonViewModel
    {
        public string Name { get; set; }
        public string Adress { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public string Rest { get; set; }

        public PersonViewModel()
        {
        }

        /// <summary>
        /// Keep this in step with the creditor constructor below, which copies the same five fields
        /// in the same order.
        /// </summary>
        public PersonViewModel(CalculationDebitor debitor)
        {
            Name = debitor.Name;
            Adress = debitor.Adress;
            Email = debitor.Email;
            Telephone = debitor.Telephone;
            Rest = debitor.Rest;
        }

        public PersonViewModel(CalculationCreditor creditor)
        {
            Name = creditor.Name;
            Adress = creditor.Adress;
            Email = creditor.Email;
            Telephone = creditor.Telephone;
            Rest = creditor.Rest;
        }
    }
}
