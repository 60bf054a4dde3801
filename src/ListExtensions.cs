using System.Collections.Generic;

namespace Global
{
    public static class ListExtensions
    {
        /// <summary>
        /// A uniformly chosen element; the list must not be empty.
        /// </summary>
        public static T Random<T>(this List<T> list)
        {
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
    }
}
