// Stand-in for Microsoft.Moles.Framework.Services: the glue that hands the detouring to Lib.Harmony.
namespace Microsoft.Moles.Framework.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using HarmonyLib;
    using Microsoft.Moles.Framework.Moles;
    using Detours = System.Collections.Generic.Dictionary<object, System.Func<object, object[], object>>;

    /// <summary>Patches members with Lib.Harmony and routes their calls to detours or type behaviors.</summary>
    internal static class DetourService
    {
        private static readonly Harmony harmony = new Harmony("Microsoft.Moles.Framework");

        // The key of the detour for every instance.
        private static readonly object allInstances = new object();

        private static readonly Dictionary<MethodBase, Detours> detours = new Dictionary<MethodBase, Detours>();

        private static readonly Dictionary<Type, IMoleBehavior> behaviors = new Dictionary<Type, IMoleBehavior>();

        /// <summary>Sets or, with null, takes away the detour of a member on an instance, or on all.</summary>
        public static void SetDetour(MethodBase member, object instance, Func<object, object[], object> detour) {
            Patch(member);
            if (detour == null)
                detours[member].Remove(instance ?? allInstances);
            else
                detours[member][instance ?? allInstances] = detour;
        }

        /// <summary>Sets the behavior of the members of a type without a detour.</summary>
        public static void SetBehavior(Type type, IMoleBehavior behavior) {
            const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (MethodBase member in type.GetMethods(members).Concat<MethodBase>(type.GetConstructors(members)))
                Patch(member);
            behaviors[type] = behavior;
        }

        private static void Patch(MethodBase member) {
            if (detours.ContainsKey(member))
                return;
            detours[member] = new Detours(ReferenceEqualityComparer.Instance);
            // Harmony gives no result to a prefix of a constructor or a void method.
            bool returns = member is MethodInfo method && method.ReturnType != typeof(void);
            harmony.Patch(member, new HarmonyMethod(typeof(DetourService).GetMethod(
                    returns ? nameof(Prefix) : nameof(VoidPrefix), BindingFlags.NonPublic | BindingFlags.Static)));
        }

        private static bool Prefix(object __instance, object[] __args, MethodBase __originalMethod, ref object __result) {
            object answer;
            if (!Run(__instance, __args, __originalMethod, out answer))
                return true;
            // Harmony unboxes the result even when the real code runs, so it is set only with an answer.
            __result = answer;
            return false;
        }

        private static bool VoidPrefix(object __instance, object[] __args, MethodBase __originalMethod) {
            return !Run(__instance, __args, __originalMethod, out _);
        }

        // Answers the call and returns true, or returns false to run the real code.
        private static bool Run(object instance, object[] args, MethodBase member, out object result) {
            Detours byInstance = detours[member];
            Func<object, object[], object> detour;
            if (byInstance.TryGetValue(instance, out detour) || byInstance.TryGetValue(allInstances, out detour)) {
                result = detour(instance, args);
                return true;
            }
            IMoleBehavior behavior;
            result = null;
            return behaviors.TryGetValue(member.DeclaringType, out behavior) && behavior.TryGetResult(member, out result);
        }
    }
}
