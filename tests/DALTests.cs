// Moles change methods for the whole process, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SampleApp.Tests
{
    using SampleApp.DAL;
    using SampleApp.Entity;
    using Xunit;

    public class DALTests
    {
        [Fact]
        public void SavedPersonsGetTheirOwnPolicies() {
            // The variable is IDAL because DAL implements saveInsurePerson explicitly.
            IDAL dal = new DAL();
            // Both persons are unnamed, so they differ only by reference, which is what the store
            // keys on.
            Person ann = new Person(), bob = new Person();
            Assert.True(dal.saveInsurePerson(ann));
            Assert.True(dal.saveInsurePerson(bob));
            Policy policy = dal.getInsursePersonPolicy(ann);
            Assert.Same(ann, policy.Insured);
            Assert.Same(bob, dal.getInsursePersonPolicy(bob).Insured);
            Assert.False(dal.saveInsurePerson(ann));
            Assert.Same(policy, dal.getInsursePersonPolicy(ann));
            // A fresh person was never saved, so the lookup answers null instead of throwing.
            Assert.Null(dal.getInsursePersonPolicy(new Person()));
        }
    }
}
