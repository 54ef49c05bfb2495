/*
 * Mutable holders for one or two values in public fields.
 */
using System;

namespace Faster.GameUtility
{
    public class Tuple<T1>
    {
        public T1 Item1;
    }

    public class Tuple<T1, T2>
    {
        public T1 Item1;
        public T2 Item2;
    }
}
