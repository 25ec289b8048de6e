// Stand-in for Boo.Lang's generator base classes, from which bullet.cs's converted coroutine derives; not the real Boo.Lang.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Boo.Lang.Runtime
{
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        public T Current { get; protected set; }

        object IEnumerator.Current => Current;

        public abstract bool MoveNext();

        public void Reset() => throw new System.NotSupportedException();

        public void Dispose()
        {
        }
    }
}
