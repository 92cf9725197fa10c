// Stand-in for Microsoft.Moles.Framework.Stubs.
namespace Microsoft.Moles.Framework.Stubs
{
    using System;
    using Microsoft.Moles.Framework.Behaviors;

    /// <summary>Names the type that a stub type stubs.</summary>
    public class StubClassAttribute : Attribute
    {
        public StubClassAttribute(Type stubbedType) {
            this.StubbedType = stubbedType;
        }

        /// <summary>Gets the stubbed type.</summary>
        public Type StubbedType { get; }
    }

    /// <summary>A stub.</summary>
    public interface IStub
    {
    }

    /// <summary>A stub of a class.</summary>
    public interface IPartialStub : IStub
    {
        /// <summary>Gets or sets if the class behavior calls the base class by default.</summary>
        bool CallBase { get; set; }
    }

    /// <summary>Base of a stub type.</summary>
    public abstract class StubBase : IBehaved, IStub
    {
        private IBehavior instanceBehavior;

        /// <summary>Gets or sets the behavior of this instance; unset, it is the current one.</summary>
        public IBehavior InstanceBehavior {
            get {
                return BehavedBehaviors.GetValueOrCurrent(this.instanceBehavior);
            }
            set {
                this.instanceBehavior = value;
            }
        }
    }
}
