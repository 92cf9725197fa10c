// Stand-in for Microsoft.Moles.Framework.
namespace Microsoft.Moles.Framework
{
    using System;

    /// <summary>Thrown by the NotImplemented behaviors for a member without a detour or delegate.</summary>
    public class MoleNotImplementedException : NotImplementedException
    {
        /// <summary>Initializes a new instance naming the type and the member.</summary>
        public MoleNotImplementedException(Type type, string member) :
                base(type.FullName + "." + member + " is not implemented") {
        }
    }
}
