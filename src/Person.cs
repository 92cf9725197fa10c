namespace SampleApp.Entity
{
    /// <summary>A person to insure.</summary>
    public class Person
    {
        /// <summary>Gets or sets the name of the person.</summary>
        public string Name { get; set; }
    }
}
