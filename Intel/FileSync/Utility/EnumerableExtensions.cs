namespace Intel.FileSync.Utility
{
    using System.Collections.Generic;

    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits a sequence into consecutive pages of pageSize items; the last page holds the rest.
        /// </summary>
        public static IEnumerable<List<T>> GetPages<T>(this IEnumerable<T> source, int pageSize)
        {
            List<T> page = new List<T>(pageSize);
            foreach (T item in source)
            {
                page.Add(item);
                if (page.Count == pageSize)
                {
                    yield return page;
                    page = new List<T>(pageSize);
                }
            }

            if (page.Count > 0)
            {
                yield return page;
            }
        }
    }
}
