namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// The licence data kept in license.psc (and, in the previous version, in its database).
    /// </summary>
    public class Registration
    {
        public int Id { get; set; }

        public string ControlKey { get; set; }

        public string RegistrationKey { get; set; }

        public string CustomerName { get; set; }
    }
}
