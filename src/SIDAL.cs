namespace SampleApp.DAL.Moles
{
    using SampleApp.DAL;
    using global::System;
    using global::System.Diagnostics;
    using global::Microsoft.Moles.Framework;
    using global::Microsoft.Moles.Framework.Behaviors;
    using global::Microsoft.Moles.Framework.Stubs;
    using global::Microsoft.Moles.Framework.MolesDelegates;
    using global::SampleApp.Entity;

    /// <summary>Stub type of SampleApp.DAL.IDAL</summary>
    [global::Microsoft.Moles.Framework.Stubs.StubClass(typeof(global::SampleApp.DAL.IDAL))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerDisplay("Stub = IDAL")]
    public class SIDAL : StubBase, global::SampleApp.DAL.IDAL
    {
        
        /// <summary>Sets the stub of IDAL.getInsursePersonPolicy(Person p)</summary>
        public global::Microsoft.Moles.Framework.MolesDelegates.Func<SampleApp.Entity.Person, SampleApp.Entity.Policy> GetInsursePersonPolicyPerson;
        
        /// <summary>Sets the stub of IDAL.saveInsurePerson(Person p)</summary>
        public global::Microsoft.Moles.Framework.MolesDelegates.Func<SampleApp.Entity.Person, bool> SaveInsurePersonPerson;
        
        /// <summary>Initializes a new instance</summary>
        public SIDAL() {
        }
        
        /// <summary>Sets the stub of IDAL.getInsursePersonPolicy(Person p)</summary>
        SampleApp.Entity.Policy global::SampleApp.DAL.IDAL.getInsursePersonPolicy(SampleApp.Entity.Person p) {
            // The field is copied to a local first, so the null check and the call see the same
            // delegate even if the field is reassigned in between.
            global::Microsoft.Moles.Framework.MolesDelegates.Func<SampleApp.Entity.Person, SampleApp.Entity.Policy> getPolicy = this.GetInsursePersonPolicyPerson;
            if (getPolicy != null)
                return getPolicy(p);
            // With no delegate set, the result comes from the instance behavior. That behavior may
            // supply a default value or throw, depending on which one is active.
            // The name passed here is the full interface member name, which identifies the call to
            // the behavior.
            return this.InstanceBehavior.Result<SIDAL, global::SampleApp.Entity.Policy>(this, "SampleApp.DAL.IDAL.getInsursePersonPolicy");
        }
        
        /// <summary>Sets the stub of IDAL.saveInsurePerson(Person p)</summary>
        bool global::SampleApp.DAL.IDAL.saveInsurePerson(SampleApp.Entity.Person p) {
            // The same single-read pattern as above keeps the null check and the invocation on one
            // delegate.
            global::Microsoft.Moles.Framework.MolesDelegates.Func<SampleApp.Entity.Person, bool> savePerson = this.SaveInsurePersonPerson;
            if (savePerson != null)
                return savePerson(p);
            // When no delegate is set, the bool result is decided by the instance or current
            // behavior rather than always being false.
            return this.InstanceBehavior.Result<SIDAL, bool>(this, "SampleApp.DAL.IDAL.saveInsurePerson");
        }
    }
}
