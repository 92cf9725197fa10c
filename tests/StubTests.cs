/*
 * Checks the two stubs: an SIDAL answers each call from its delegate when one is set and otherwise
 * from its instance behavior, while an SDAL is expected to run DAL's own code.
 */
namespace SampleApp.Tests
{
    using Microsoft.Moles.Framework;
    using Microsoft.Moles.Framework.Behaviors;
    using SampleApp.DAL;
    using SampleApp.DAL.Moles;
    using SampleApp.Entity;
    using Xunit;

    public class StubTests
    {
        private readonly Person ann = new Person();

        [Fact]
        public void SIDALAnswersFromItsDelegatesElseFromItsBehavior() {
            SIDAL stub = new SIDAL();
            IDAL dal = stub;
            // With no delegate and no instance behavior set, the call throws, because
            // BehavedBehaviors.Current starts as NotImplemented.
            Assert.Throws<MoleNotImplementedException>(() => dal.saveInsurePerson(ann));
            stub.InstanceBehavior = BehavedBehaviors.DefaultValue;
            // DefaultValue answers default(bool), which is false, and default(Policy), which is
            // null.
            Assert.False(dal.saveInsurePerson(ann));
            Assert.Null(dal.getInsursePersonPolicy(ann));
            stub.SaveInsurePersonPerson = p => p == ann;
            stub.GetInsursePersonPolicyPerson = p => new Policy { Insured = p };
            // Set delegates come before the behavior, so the save now follows p == ann.
            Assert.True(dal.saveInsurePerson(ann));
            Assert.Same(ann, dal.getInsursePersonPolicy(ann).Insured);
        }

        [Fact]
        public void SDALRunsTheCodeOfDAL() {
            IDAL dal = new SDAL();
            // The save goes into a new store, so it succeeds and the lookup returns ann's policy.
            Assert.True(dal.saveInsurePerson(ann));
            Assert.Same(ann, dal.getInsursePersonPolicy(ann).Insured);
        }
    }
}
