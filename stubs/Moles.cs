// Stand-in for Microsoft.Moles.Framework.Moles; Services hands the detouring to Lib.Harmony.
namespace Microsoft.Moles.Framework.Moles
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using Microsoft.Moles.Framework.Services;

    /// <summary>Binding flags of a moled member.</summary>
    [Flags]
    public enum MoleBindingFlags
    {
        Instance = 1,
        Public = 2,
        NonPublic = 4
    }

    /// <summary>Names the type that a mole type moles.</summary>
    public class MoleClassAttribute : Attribute
    {
        public MoleClassAttribute(Type moledType) {
            this.MoledType = moledType;
        }

        /// <summary>Gets the moled type.</summary>
        public Type MoledType { get; }
    }

    /// <summary>Names the member that a mole property detours.</summary>
    public class MoleMethodAttribute : Attribute
    {
        public MoleMethodAttribute(string name, MoleBindingFlags flags) {
            this.Name = name;
            this.Flags = flags;
        }

        /// <summary>Gets the name.</summary>
        public string Name { get; }

        /// <summary>Gets the flags.</summary>
        public MoleBindingFlags Flags { get; }
    }

    /// <summary>Decides what a moled member without a detour does.</summary>
    public interface IMoleBehavior
    {
        /// <summary>Answers a call and returns true, or returns false to run the real code.</summary>
        bool TryGetResult(MethodBase member, out object result);
    }

    /// <summary>The behaviors of moled members without a detour.</summary>
    public static class MoleBehaviors
    {
        /// <summary>Defers to the runtime's current behavior, which runs the real code.</summary>
        public static IMoleBehavior CurrentProxy { get; } = new CurrentProxyBehavior();

        /// <summary>Throws a <see cref="MoleNotImplementedException"/>.</summary>
        public static IMoleBehavior NotImplemented { get; } = new NotImplementedBehavior();

        /// <summary>Sets the behavior of the members of a type without a detour.</summary>
        public static void AttachToType(Type type, IMoleBehavior behavior) {
            DetourService.SetBehavior(type, behavior);
        }

        private class CurrentProxyBehavior : IMoleBehavior
        {
            public bool TryGetResult(MethodBase member, out object result) {
                result = null;
                return false;
            }
        }

        private class NotImplementedBehavior : IMoleBehavior
        {
            public bool TryGetResult(MethodBase member, out object result) {
                throw new MoleNotImplementedException(member.DeclaringType, member.Name);
            }
        }
    }

    /// <summary>Base of a mole type of <typeparamref name="T"/>.</summary>
    public abstract class MoleBase<T>
    {
        /// <summary>Initializes a new instance with an object of its own, made without its constructor.</summary>
        protected MoleBase() :
                this((T)RuntimeHelpers.GetUninitializedObject(typeof(T))) {
        }

        /// <summary>Initializes a new instance bound to an object.</summary>
        protected MoleBase(T instance) {
            this.Instance = instance;
        }

        /// <summary>Gets the moled object.</summary>
        public T Instance { get; }
    }

    /// <summary>Sets the detours of moled members.</summary>
    public static class MoleRuntime
    {
        /// <summary>Detours a public instance member.</summary>
        public static void SetMolePublicInstance(Delegate detour, Type type, object instance, string name, Type[] parameterTypes) {
            SetMole(detour, type, instance, name, parameterTypes, BindingFlags.Public);
        }

        /// <summary>Detours a non-public instance member.</summary>
        public static void SetMoleNonPublicInstance(Delegate detour, Type type, object instance, string name, Type[] parameterTypes) {
            SetMole(detour, type, instance, name, parameterTypes, BindingFlags.NonPublic);
        }

        /// <summary>Sends the interface's calls on the mole's instance to the target.</summary>
        public static void Bind<T, TMole, TInterface>(TMole mole, TInterface target) where TMole : MoleBase<T> {
            InterfaceMapping map = typeof(T).GetInterfaceMap(typeof(TInterface));
            for (int i = 0; i < map.TargetMethods.Length; i++) {
                MethodInfo method = map.InterfaceMethods[i];
                DetourService.SetDetour(map.TargetMethods[i], mole.Instance,
                        (instance, args) => method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null));
            }
        }

        private static void SetMole(Delegate detour, Type type, object instance, string name, Type[] parameterTypes, BindingFlags access) {
            BindingFlags flags = BindingFlags.Instance | access;
            MethodBase member = name == ".ctor"
                    ? type.GetConstructor(flags, null, parameterTypes, null)
                    : type.GetMethod(name, flags, null, parameterTypes, null);
            DetourService.SetDetour(member, instance, detour == null ? null : (target, args) => Invoke(detour, args.Prepend(target).ToArray()));
        }

        private static object Invoke(Delegate detour, object[] args) {
            try {
                return detour.DynamicInvoke(args);
            }
            catch (TargetInvocationException e) {
                // The caller gets the detour's own exception.
                ExceptionDispatchInfo.Throw(e.InnerException);
                throw;
            }
        }
    }
}
