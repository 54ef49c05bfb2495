/*
 * Wraps one value and answers three questions lazily, caching each result. Is it a whole-number
 * double? Is it an ArrayList whose elements share one type and can become a typed array? Is it a
 * Hashtable naming a .NET type under "__NetType"? TypedArray, TypedArrayType, IsEmptyOrNotList and
 * NetType are set only by IsTypedArray or HasNetType, so those calls must come first.
 */
using System;
using System.Collections;


namespace Faster.GameUtility
{
    internal class MappedItem
    {
        internal const string NetTypeKey = "__NetType";
        /// <summary>
        /// These nullable flags hold cached answers; null means not yet computed.
        /// </summary>
        private bool? isInt32;
        private bool? isInt64;
        private bool? isTypedArray;
        private bool isEmptyOrNotList;
        private bool? hasNetType;

        private Type netType;
        private Type typedArrayType;
        private Array typedArray;
        private object item;
        private Type itemType;

        /// <summary>
        /// False until IsTypedArray runs. After that it is true for null, non-list or empty input
        /// and false for any non-empty ArrayList, even a mixed one.
        /// </summary>
        public bool IsEmptyOrNotList
        {
            get { return isEmptyOrNotList; }
        }

        public Type TypedArrayType
        {
            get { return typedArrayType; }
        }

        public Type NetType
        {
            get { return netType; }
        }
        public Array TypedArray
        {
            get { return typedArray; }
        }

        public bool IsInt32
        {
            get
            {
                if (!isInt32.HasValue)
                {
                    // 3.0 gives true and 3.5 false; 3e10 gives false here but true in IsInt64, and
                    // non-double items give false.
                    isInt32 = item is double &&
                         IsWholeInt32 ((double)Item);
                }
                return isInt32.Value;
            }
        }
        public bool IsInt64
        {
            get
            {
                if (!isInt64.HasValue)
                {
                    isInt64 = item is double &&
                         IsWholeInt64 ((double)Item);
                }
                return isInt64.Value;
            }
        }

        public object Item
        {
            get { return item; }
        }

        public Type ItemType
        {
            get
            {
                if (itemType == null && item != null)
                {
                    itemType = item.GetType ();
                }
                return itemType;
            }
        }

        public MappedItem (object Item)
        {
            item = Item;
        }

        internal bool IsTypedArray ()
        {
            // Result is cached. A non-empty ArrayList whose elements share one exact runtime type
            // becomes an array of that type. A list holding a null is not a typed array.
            if (isTypedArray.HasValue)
            {
                return isTypedArray.Value;
            }
            ArrayList array = item as ArrayList;
            if (array != null && array.Count != 0)
            {
                isEmptyOrNotList = false;
                Type elementType = array[0] == null ? null : array[0].GetType ();
                for (int i = 0; i < array.Count; i++)
                {
                    if (array[i] == null || !elementType.Equals (array[i].GetType ()))
                    {
                        isTypedArray = false;
                        return false;
                    }
                }
                // ArrayList.ToArray with the shared type yields, e.g., int[] for {1, 2, 3}; {1,
                // 2.0} fails earlier because int and double differ.
                typedArray = array.ToArray (elementType);
                typedArrayType = typedArray.GetType ();
                isTypedArray = true;
                return true;
            }
            isEmptyOrNotList = true;
            isTypedArray = false;
            return false;
        }

        internal bool HasNetType ()
        {
            if (hasNetType.HasValue)
            {
                return hasNetType.Value;
            }
            Hashtable hashtable = item as Hashtable;
            if (hashtable == null)
            {
                hasNetType = false;
                return false;
            }
            // A non-string value under the key counts as no type and leaves the entry in place.
            string str = hashtable[NetTypeKey] as string;
            if (str == null)
            {
                hasNetType = false;
                return false;
            }
            netType = Type.GetType (str);
            // Removing the key alters the wrapped Hashtable, so later calls rely on the cached
            // flag. The key is removed even when Type.GetType cannot resolve the name, and the
            // answer is then false.
            hashtable.Remove (NetTypeKey);
            hasNetType = netType != null;
            return hasNetType.Value;
        }
        
        private static bool IsWholeInt32 (double d)
        {
            // The range check comes first; NaN fails every comparison and so returns false, as do
            // infinities.
            if (d <= int.MaxValue && d >= int.MinValue)
            {
                int c = (int) d;
                double num2 = d - c;
                return (num2 == 0.0);
            }
            return false;
        }

        private static bool IsWholeInt64 (double d)
        {
            if (d <= long.MaxValue && d >= long.MinValue)
            {
                long c = (long) d;
                double num2 = d - c;
                return (num2 == 0.0);
            }
            return false;
        }
    }
}
