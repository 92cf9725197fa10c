namespace SampleApp.DAL
{
    using SampleApp.Entity;

    /// <summary>Data access for insured persons and their policies.</summary>
    public interface IDAL
    {
        /// <summary>Gets the policy of an insured person, or null for a person never saved.</summary>
        Policy getInsursePersonPolicy(Person p);

        /// <summary>Insures a person with a new policy; false for a person already insured.</summary>
        bool saveInsurePerson(Person p);
    }
}
