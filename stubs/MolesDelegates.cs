// Stand-in for Microsoft.Moles.Framework.MolesDelegates.
namespace Microsoft.Moles.Framework.MolesDelegates
{
    /// <summary>A method with one argument.</summary>
    public delegate void Action<T>(T arg);

    /// <summary>A method with one argument and a result.</summary>
    public delegate TResult Func<T, TResult>(T arg);

    /// <summary>A method with two arguments and a result.</summary>
    public delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);

    /// <summary>Extension methods of the delegates.</summary>
    public static class MolesDelegateExtensions
    {
        /// <summary>Turns a delegate into one that takes an instance first and ignores it; null stays null.</summary>
        public static Func<object, T, TResult> UnCurry<T, TResult>(this Func<T, TResult> f) {
            if (f == null)
                return null;
            return (instance, arg) => f(arg);
        }
    }
}
