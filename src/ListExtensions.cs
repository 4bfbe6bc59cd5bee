/*
 * Extension letting a List take several items in one call.
 */
using System.Collections.Generic;

public static class ListExtensions
{
    public static void AddMany<T>(this List<T> list, params T[] items)
    {
        list.AddRange(items);
    }
}
