namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// A named on/off setting of the program.
    /// </summary>
    public class Setting
    {
        public int Id { get; set; }

        public string Key { get; set; }

        public bool Value { get; set; }

        public Setting()
        {
        }

        public Setting(string key, bool value)
        {
            Key = key;
            Value = value;
        }
    }
}
