namespace SampleApp.Entity
{
    /// <summary>The insurance policy of a person.</summary>
    public class Policy
    {
        /// <summary>Gets or sets the insured person.</summary>
        public Person Insured { get; set; }
    }
}
