/*
 * Extension helpers over sequences: ForEach applies an action to each element in enumeration
 * order, and ToList uses it to collect converted elements.
 */
using System.Collections.Generic;

namespace CopySniffer.Common
{
    public static class CollectionsExtender
    {
        public static void ForEach<T>(this IEnumerable<T> list, System.Action<T> action)
        {
            foreach (var item in list)
            {
                action(item);
            }
        }

        public static List<TDestiny> ToList<TDestiny, TSource>(this IEnumerable<TSource> list, System.Func<TSource,TDestiny> convert)
        {
            var result = new List<TDestiny>();
            // Empty input returns an empty, non-null list.
            list.ForEach(i => result.Add(convert(i)));
            return result;
        }

    }
}
