/*
 * Runs two persons through three IDAL implementations and prints what each saves and returns. The
 * three are a real DAL, a DAL instance whose two members a mole detours, and an SIDAL stub
 * answering from its delegates. For Ann the lines read True and Ann, then True and Ann, then False
 * and nobody. For Bob they read True and Bob, then False and Bob, then True and nobody.
 */
namespace SampleApp.Example
{
    using System;
    using SampleApp.DAL;
    using SampleApp.DAL.Moles;
    using SampleApp.Entity;

    /// <summary>Moles a DAL and stubs IDAL, beside a plain DAL.</summary>
    public static class Program
    {
        public static void Main() {
            MDAL mole = new MDAL();
            // These detours answer only on mole.Instance, so the plain DAL in the array keeps
            // running the real code.
            mole.SampleAppDALIDALsaveInsurePersonPerson = p => p.Name == "Ann";
            mole.getInsursePersonPolicyPerson = p => new Policy { Insured = p };
            SIDAL stub = new SIDAL {
                SaveInsurePersonPerson = p => p.Name != "Ann",
                GetInsursePersonPolicyPerson = p => null
            };
            IDAL[] dals = { new DAL(), mole.Instance, stub };
            string[] names = { "plain DAL", "moled DAL", "SIDAL stub" };
            foreach (Person person in new[] { new Person { Name = "Ann" }, new Person { Name = "Bob" } }) {
                for (int i = 0; i < dals.Length; i++) {
                    // The call goes through IDAL, the only way to reach DAL's explicitly
                    // implemented saveInsurePerson.
                    bool saved = dals[i].saveInsurePerson(person);
                    Policy policy = dals[i].getInsursePersonPolicy(person);
                    Console.WriteLine("{0}, {1}: saved {2}, policy of {3}", person.Name, names[i], saved,
                            policy == null ? "nobody" : policy.Insured.Name);
                }
            }
        }
    }
}
