/*
 * Subclasses DAL so a test can pass a real DAL-typed object whose framework behavior is set per
 * instance. It overrides none of DAL's members; it only keeps two settings, CallBase and
 * InstanceBehavior, which the stub interfaces it implements expose.
 */
namespace SampleApp.DAL.Moles
{
    using global::Microsoft.Moles.Framework.Stubs;
    using global::System;
    using global::Microsoft.Moles.Framework.MolesDelegates;
    using global::SampleApp.Entity;
    using global::System.Diagnostics;
    using global::SampleApp.DAL;
    using global::Microsoft.Moles.Framework.Behaviors;
    using global::Microsoft.Moles.Framework;
    using global::Microsoft.Moles.Framework.Moles;
    using global::Microsoft.Moles.Framework.Services;
    
    
    /// <summary>Stub type of SampleApp.DAL.DAL</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerDisplay("Stub = DAL")]
    [global::Microsoft.Moles.Framework.Stubs.StubClass(typeof(global::SampleApp.DAL.DAL))]
    public class SDAL : DAL, IPartialStub, IStub, IBehaved {
        
        /// <summary>
        /// Starts false, since a bool field defaults to false and the constructor leaves it alone.
        /// </summary>
        private bool __callBase;
        
        /// <summary>
        /// Stays null until a behavior is assigned; the getter covers that case.
        /// </summary>
        private IBehavior __instanceBehavior;
        
        /// <summary>Initializes a new instance</summary>
        public SDAL() {
            // InitializeStub has an empty body, so a new stub keeps both fields at their defaults.
            this.InitializeStub();
        }
        
        /// <summary>Gets or sets if the class behavior calls the base class by default.</summary>
        public bool CallBase {
            get {
                return this.__callBase;
            }
            set {
                this.__callBase = value;
            }
        }
        
        private void InitializeStub() {
        }
        
        /// <summary>Gets or sets the behavior of this instance.</summary>
        public IBehavior InstanceBehavior {
            get {
                // Returns the stored behavior when one is set, otherwise the framework's current
                // behavior, so assigning null reverts to that shared default.
                return BehavedBehaviors.GetValueOrCurrent(this.__instanceBehavior);
            }
            set {
                this.__instanceBehavior = value;
            }
        }
    }
}
