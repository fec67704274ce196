/*
 * Null-safe disposal helpers: each overload skips a missing target. The ref overloads also set the
 * caller's variable to null afterwards, so calling them again does nothing.
 */
namespace Cydaria.HolebaseSI.Model.Common
{
    using System;
    using System.Collections.Generic;

    public static class Disposable
    {
        [System.Diagnostics.DebuggerStepThrough]
        public static void Dispose<T>(ref T? iDisposable)
            where T : struct, IDisposable
        {
            // An empty nullable is left alone. Otherwise the struct is disposed and the caller's
            // variable becomes null, which marks it as already disposed.
            if (iDisposable.HasValue)
            {
                iDisposable.Value.Dispose();
                iDisposable = null;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static void Dispose<T>(ref T iDisposable)
            where T : class, IDisposable
        {
            if (iDisposable != null)
            {
                iDisposable.Dispose();
                iDisposable = null;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static void DisposeAll<T>(IEnumerable<T> iDisposables)
            where T : class, IDisposable
        {
            // A null sequence is ignored, but a null element inside it would throw. This overload
            // leaves the caller's reference to the sequence unchanged.
            if (iDisposables != null)
            {
                foreach (T iDisposable in iDisposables)
                {
                    iDisposable.Dispose();                    
                }
            }
        }

        /// <summary>
        /// U cannot be inferred from T's constraint, so callers must name both type arguments. Each
        /// element is disposed, then the caller's reference is cleared.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static void DisposeAll<T, U>(ref T iDisposables)
            where T : class, IEnumerable<U>
            where U : class, IDisposable
        {
            DisposeAll<U>(iDisposables);
            iDisposables = null;
        }
    }
}
