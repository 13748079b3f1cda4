/*
 * Minimum and maximum of a projected value over an indexed list, returning the selected value
 * rather than the item. The first item seeds the comparison, so an empty list fails at index zero.
 */
using System;
using System.Collections.Generic;

public static class LinqAlternatives
{
    public static TComparedValue SelectMin<T, TComparedValue>(this IList<T> collection, Func<T, TComparedValue> selector) where TComparedValue : IComparable
    {
        var minItem = collection[0];
        foreach (var item in collection)
        {
            // The selector runs twice per comparison, and only a strictly smaller value replaces
            // the current item, so ties keep the earliest.
            if (selector(item).CompareTo(selector(minItem)) < 0)
                minItem = item;
        }
        return selector(minItem);
    }

    public static TComparedValue SelectMax<T, TComparedValue>(this IList<T> collection, Func<T, TComparedValue> selector) where TComparedValue : IComparable
    {
        var maxItem = collection[0];
        foreach (var item in collection)
        {
            if (selector(item).CompareTo(selector(maxItem)) > 0)
                maxItem = item;
        }
        return selector(maxItem);
    }
}
