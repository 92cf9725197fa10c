/*
 * Lets tests replace the bodies of DAL's members with their own delegates at runtime, through the
 * Moles framework. Each replacement property has only a setter, and assigning a delegate hands it
 * to MoleRuntime along with the DAL type, the method name and the parameter types that pick out
 * the method to detour. The instance properties pass this.Instance, so a replacement covers only
 * the DAL object this mole is bound to. The static members and the AllInstances class pass null,
 * so their replacements and behaviors cover the DAL type as a whole.
 */
namespace SampleApp.DAL.Moles
{
    using global::System;
    using global::System.Diagnostics;
    using global::Microsoft.Moles.Framework;
    using global::Microsoft.Moles.Framework.Moles;
    using global::SampleApp.DAL;
    using global::Microsoft.Moles.Framework.MolesDelegates;
    using global::SampleApp.Entity;

    /// <summary>Mole type for SampleApp.DAL.DAL</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerDisplay("Mole = DAL")]
    [global::Microsoft.Moles.Framework.Moles.MoleClass(typeof(global::SampleApp.DAL.DAL))]
    public class MDAL : MoleBase<DAL>
    {
        
        /// <summary>Initializes a new instance</summary>
        public MDAL() {
        }
        
        /// <summary>Initializes a new instance bound to an object.</summary>
        /// <param name="instance">Instance of type SampleApp.DAL.DAL</param>
        public MDAL(DAL instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Set 'CurrentProxy' as behavior
        /// </summary>
        public static void BehaveAsCurrent() {
            // Goes through the Behavior setter below, so the choice is attached to the DAL type
            // and not to any single mole instance.
            Behavior = MoleBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Set 'NotImplemented' as behavior
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // Same route as BehaveAsCurrent; only the behavior handed to the type differs.
            Behavior = MoleBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Sets 'Behavior' as a behavior on the type <see cref="SampleApp.DAL.DAL"/>
        /// </summary>
        public static IMoleBehavior Behavior {
            set {
                // Write-only: the value is attached to typeof(DAL) itself, so it reaches every DAL
                // object, not just the one wrapped by this mole.
                MoleBehaviors.AttachToType(typeof(DAL), value);
            }
        }
        
        /// <summary>
        /// Bind the mole to its target
        /// </summary>
        public MDAL Bind(IDAL target) {
            // Passes this mole, the target and the IDAL interface type to the runtime; returning
            // this lets the call be chained straight after construction.
            MoleRuntime.Bind<DAL, MDAL, IDAL>(this, target);
            return this;
        }
        
        /// <summary>Sets the method body</summary>
        public static global::Microsoft.Moles.Framework.MolesDelegates.Action<DAL> Constructor {
            [global::Microsoft.Moles.Framework.Moles.MoleMethod(".ctor", global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Instance | global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Public)]
            set {
                // The instance is null and the parameter list is Type.EmptyTypes, so the delegate
                // stands in for the public parameterless constructor of every DAL, receiving the
                // object under construction as its argument.
                MoleRuntime.SetMolePublicInstance(value, typeof(DAL), null, ".ctor", Type.EmptyTypes);
            }
        }
        
        /// <summary>Sets the method MDAL.SampleAppDALIDALsaveInsurePersonPerson</summary>
        public global::Microsoft.Moles.Framework.MolesDelegates.Func<global::SampleApp.Entity.Person, bool> SampleAppDALIDALsaveInsurePersonPerson {
            // The method is found by its interface-qualified name with NonPublic binding, because
            // C# gives an explicitly implemented interface method that name and private access;
            // the plain name saveInsurePerson would not match it.
            [global::Microsoft.Moles.Framework.Moles.MoleMethod("SampleApp.DAL.IDAL.saveInsurePerson", global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Instance | global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.NonPublic)]
            set {
                // UnCurry adapts the one-argument delegate to the instance-taking form the runtime
                // expects, and this.Instance limits the detour to the bound object; the single
                // Person entry in the type array selects the overload.
                MoleRuntime.SetMoleNonPublicInstance(value.UnCurry(), typeof(DAL), this.Instance, "SampleApp.DAL.IDAL.saveInsurePerson", new Type[] {
                            typeof(global::SampleApp.Entity.Person)});
            }
        }
        
        /// <summary>Sets the method MDAL.getInsursePersonPolicyPerson</summary>
        public global::Microsoft.Moles.Framework.MolesDelegates.Func<global::SampleApp.Entity.Person, global::SampleApp.Entity.Policy> getInsursePersonPolicyPerson {
            [global::Microsoft.Moles.Framework.Moles.MoleMethod("getInsursePersonPolicy", global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Instance | global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Public)]
            set {
                // Unlike saveInsurePerson, this one is looked up by its plain name with Public
                // binding, as a public method of DAL itself.
                MoleRuntime.SetMolePublicInstance(value.UnCurry(), typeof(DAL), this.Instance, "getInsursePersonPolicy", new Type[] {
                            typeof(global::SampleApp.Entity.Person)});
            }
        }

        /// <summary>Mole type for customized instance behavior of type SampleApp.DAL.DAL</summary>
        public static class AllInstances
        {
            
            /// <summary>Sets the method AllInstances.SampleAppDALIDALsaveInsurePersonPerson</summary>
            public static global::Microsoft.Moles.Framework.MolesDelegates.Func<DAL, global::SampleApp.Entity.Person, bool> SampleAppDALIDALsaveInsurePersonPerson {
                [global::Microsoft.Moles.Framework.Moles.MoleMethod("SampleApp.DAL.IDAL.saveInsurePerson", global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Instance | global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.NonPublic)]
                set {
                    // These delegates already take the DAL object as their first argument, so no
                    // UnCurry is applied, and the null instance makes the detour apply to every
                    // DAL.
                    MoleRuntime.SetMoleNonPublicInstance(value, typeof(DAL), null, "SampleApp.DAL.IDAL.saveInsurePerson", new Type[] {
                                typeof(global::SampleApp.Entity.Person)});
                }
            }
            
            /// <summary>Sets the method AllInstances.getInsursePersonPolicyPerson</summary>
            public static global::Microsoft.Moles.Framework.MolesDelegates.Func<DAL, global::SampleApp.Entity.Person, global::SampleApp.Entity.Policy> getInsursePersonPolicyPerson {
                [global::Microsoft.Moles.Framework.Moles.MoleMethod("getInsursePersonPolicy", global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Instance | global::Microsoft.Moles.Framework.Moles.MoleBindingFlags.Public)]
                set {
                    // Same pattern as the static saveInsurePerson setter, with public binding and
                    // the plain method name.
                    MoleRuntime.SetMolePublicInstance(value, typeof(DAL), null, "getInsursePersonPolicy", new Type[] {
                                typeof(global::SampleApp.Entity.Person)});
                }
            }
        }
    }
}
