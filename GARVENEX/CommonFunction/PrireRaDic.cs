/*
 * Finds the key for a given value by scanning the whole dictionary.
 */
using System;
using System.Collections.Generic;

namespace GARVENEX.CommonFunction
{
    public class PrireRaDic
    {
        /// <summary>
        /// 根据value返回dic的key
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dic"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TKey ReturnKeyByValue<TKey, TValue>(Dictionary<TKey, TValue> dic, TValue value)
        {
            // Every entry is checked, so the last matching key is returned, or default(TKey) if
            // none matches. Equals is called on each stored value, so stored values must not be
            // null.
            var key = default(TKey);
            foreach (var val in dic.Keys)
            {
                var dicValue = dic[val];
                if(dicValue.Equals(value))
                    key = val;
            }

            return key;
        }
    }
}
