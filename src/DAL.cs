/*
 * Keeps one policy per saved person in memory: saving adds a new policy that insures the person,
 * and getting looks that policy up.
 */
namespace SampleApp.DAL
{
    using System.Collections.Generic;
    using SampleApp.Entity;

    /// <summary>Data access for insured persons, kept in memory.</summary>
    public class DAL : IDAL
    {
        /// <summary>
        /// Person does not override Equals, so keys compare by reference and two persons with the
        /// same name are separate entries.
        /// </summary>
        private readonly Dictionary<Person, Policy> policies = new Dictionary<Person, Policy>();

        /// <inheritdoc/>
        public Policy getInsursePersonPolicy(Person p) {
            Policy policy;
            return this.policies.TryGetValue(p, out policy) ? policy : null;
        }

        /// <inheritdoc/>
        bool IDAL.saveInsurePerson(Person p) {
            // TryAdd leaves an existing entry alone, so a second save of the same person returns
            // false and the first policy stays.
            return this.policies.TryAdd(p, new Policy { Insured = p });
        }
    }
}
