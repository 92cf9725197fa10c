// Stand-in for Microsoft.Moles.Framework.Behaviors.
namespace Microsoft.Moles.Framework.Behaviors
{
    /// <summary>Decides the result of a stub member that has no delegate.</summary>
    public interface IBehavior
    {
        /// <summary>Gets the result of the member of the stub.</summary>
        TResult Result<TStub, TResult>(TStub target, string name);
    }

    /// <summary>An object with a behavior of its own.</summary>
    public interface IBehaved
    {
        /// <summary>Gets or sets the behavior of this instance.</summary>
        IBehavior InstanceBehavior { get; set; }
    }

    /// <summary>The behaviors of stub members without a delegate.</summary>
    public static class BehavedBehaviors
    {
        /// <summary>Answers the default value of the result type.</summary>
        public static IBehavior DefaultValue { get; } = new DefaultValueBehavior();

        /// <summary>Throws a <see cref="MoleNotImplementedException"/>.</summary>
        public static IBehavior NotImplemented { get; } = new NotImplementedBehavior();

        /// <summary>Gets or sets the current behavior, at first <see cref="NotImplemented"/>.</summary>
        public static IBehavior Current { get; set; } = NotImplemented;

        /// <summary>Gets the behavior, or the current one where it is null.</summary>
        public static IBehavior GetValueOrCurrent(IBehavior behavior) {
            return behavior ?? Current;
        }

        private class DefaultValueBehavior : IBehavior
        {
            public TResult Result<TStub, TResult>(TStub target, string name) {
                return default(TResult);
            }
        }

        private class NotImplementedBehavior : IBehavior
        {
            public TResult Result<TStub, TResult>(TStub target, string name) {
                throw new MoleNotImplementedException(typeof(TStub), name);
            }
        }
    }
}
