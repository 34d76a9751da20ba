/*
 * Static helper that tells whether two sequences hold equal elements in the same order; its
 * private constructor keeps it from being created.
 */
using System;
using System.Collections;

namespace CaldaRa.Utils
{
    public sealed class CollectionUtil
    {
        private CollectionUtil()
        {
        }

        //  Col¿ÌÁ˙§TΩ∏U
        public static bool CollectionCompare(IEnumerable enumerable1, IEnumerable enumerable2)
        {
            IEnumerator enumrator1 = enumerable1.GetEnumerator();
            IEnumerator enumrator2 = enumerable2.GetEnumerator();

            while (enumrator1.MoveNext())
            {
                // €P§£•¡
                if (!enumrator2.MoveNext())
                {
                    return false;
                }

                object s1 = enumrator1.Current;
                object s2 = enumrator2.Current;

                // Uses the first element's Equals, so boxed values compare by value and other
                // objects by their own Equals.
                if (!s1.Equals(s2))
                {
                    return false;
                }
            }
            // The result is true only if the second sequence has also run out: [1,2] against
            // [1,2,3] returns false here, and two empty sequences return true.
            return !(enumrator2.MoveNext());
        }
    }
}
