/*
 * Checks the mole of DAL: instance detours, detours for all instances, a constructor detour, the
 * NotImplemented and current behaviors, and binding IDAL to a stub. xUnit makes a new instance of
 * this class for each test and calls Dispose after it. Dispose clears the all-instances and
 * constructor detours and restores the current behavior. It does not clear instance detours, so
 * the tests that set them null them before returning.
 */
namespace SampleApp.Tests
{
    using System;
    using Microsoft.Moles.Framework;
    using SampleApp.DAL;
    using SampleApp.DAL.Moles;
    using SampleApp.Entity;
    using Xunit;

    // Moles change DAL for the whole process: each test takes away what it set.
    public class MoleTests : IDisposable
    {
        private readonly Person ann = new Person { Name = "Ann" };

        public void Dispose() {
            MDAL.AllInstances.getInsursePersonPolicyPerson = null;
            MDAL.AllInstances.SampleAppDALIDALsaveInsurePersonPerson = null;
            MDAL.Constructor = null;
            // Without this, a test that left NotImplemented on would make every later DAL call
            // throw.
            MDAL.BehaveAsCurrent();
        }

        [Fact]
        public void InstanceDetoursAnswerOnTheirInstanceOnly() {
            MDAL mole = new MDAL();
            mole.getInsursePersonPolicyPerson = p => new Policy { Insured = p };
            mole.SampleAppDALIDALsaveInsurePersonPerson = p => p.Name == "Ann";
            IDAL moled = mole.Instance, plain = new DAL();
            Assert.Same(ann, moled.getInsursePersonPolicy(ann).Insured);
            Assert.True(moled.saveInsurePerson(ann));
            Assert.False(moled.saveInsurePerson(new Person()));
            // The plain DAL runs its real code and never saved ann, so it answers null.
            Assert.Null(plain.getInsursePersonPolicy(ann));
            mole.getInsursePersonPolicyPerson = null;
            mole.SampleAppDALIDALsaveInsurePersonPerson = null;
        }

        [Fact]
        public void AllInstancesDetoursAnswerOnEveryDALAfterAnInstanceDetour() {
            DAL seen = null;
            // All-instances detours get the receiving DAL first, and seen records which DAL was
            // last asked for a policy.
            MDAL.AllInstances.getInsursePersonPolicyPerson = (dal, p) => { seen = dal; return new Policy { Insured = p }; };
            MDAL.AllInstances.SampleAppDALIDALsaveInsurePersonPerson = (dal, p) => dal == seen;
            DAL first = new DAL(), second = new DAL();
            Assert.Same(ann, first.getInsursePersonPolicy(ann).Insured);
            Assert.True(((IDAL)first).saveInsurePerson(ann));
            // This moves seen to second, so from here only second passes the save detour.
            second.getInsursePersonPolicy(ann);
            Assert.Same(second, seen);
            // An instance detour comes first, its exception reaches the caller as it is, and null takes it away.
            MDAL mole = new MDAL(first);
            mole.SampleAppDALIDALsaveInsurePersonPerson = p => throw new InvalidOperationException();
            Assert.Throws<InvalidOperationException>(() => ((IDAL)first).saveInsurePerson(ann));
            mole.SampleAppDALIDALsaveInsurePersonPerson = null;
            // With the instance detour gone, the all-instances detour answers again: first is not
            // seen, which is second, so the save returns false.
            Assert.False(((IDAL)first).saveInsurePerson(ann));
        }

        [Fact]
        public void ConstructorRunsInPlaceOfDALsConstructor() {
            DAL constructed = null;
            MDAL.Constructor = dal => constructed = dal;
            // Field initializers run inside the constructor, so with the detour in its place the
            // policies dictionary is never created.
            DAL made = new DAL();
            Assert.Same(made, constructed);
            // The real body, which makes the store, did not run.
            Assert.Throws<NullReferenceException>(() => made.getInsursePersonPolicy(ann));
        }

        [Fact]
        public void NotImplementedThrowsUntilBehaveAsCurrent() {
            DAL dal = new DAL();
            // dal was built before this line, so its constructor ran normally, and from here DAL
            // members without a detour throw.
            MDAL.BehaveAsNotImplemented();
            Assert.Contains("SampleApp.DAL.DAL.getInsursePersonPolicy",
                    Assert.Throws<MoleNotImplementedException>(() => dal.getInsursePersonPolicy(ann)).Message);
            MDAL.BehaveAsCurrent();
            // Back on the current behavior the real code runs, and dal never saved ann.
            Assert.Null(dal.getInsursePersonPolicy(ann));
        }

        [Fact]
        public void BindSendsIDALCallsToTheTarget() {
            SIDAL target = new SIDAL {
                GetInsursePersonPolicyPerson = p => new Policy { Insured = p },
                SaveInsurePersonPerson = p => p == ann
            };
            // Bind returns the mole, so Instance can follow it, and IDAL calls on that instance go
            // to target's delegates.
            IDAL dal = new MDAL().Bind(target).Instance;
            Assert.True(dal.saveInsurePerson(ann));
            Assert.Same(ann, dal.getInsursePersonPolicy(ann).Insured);
        }
    }
}
