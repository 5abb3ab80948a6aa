using System.Collections.Generic;

namespace App
{
    public static class CollectionUtil
    {
        public static bool HasItems<T>(ICollection<T> items)
        {
            return items != null && items.Count > 0;
        }
    }
}
