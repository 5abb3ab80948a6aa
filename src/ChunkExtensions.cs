/*
 * Lazily splits a list into consecutive sublists of chunkSize items; the last holds the remainder.
 */
using System;
using System.Collections.Generic;

public static class ChunkExtensions
{
    public static IEnumerable<List<T>> Chunk<T>(this List<T> source, int chunkSize)
    {
        for (int i = 0; i < source.Count; i += chunkSize)
        {
            // Seven items, size 3: counts 3, 3, 1.
            yield return source.GetRange(i, Math.Min(chunkSize, source.Count - i));
        }
    }
}
