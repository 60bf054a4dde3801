/*
 * Static helpers for swapping and shuffling lists, circular texture cropping, string splitting,
 * currency abbreviation, Indian digit grouping and Unix-millisecond time conversion. Each works on
 * its input alone, with no shared state.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using System.Text.RegularExpressions;
using System;

public static class ExtensionMethods
{
    public static void Swap<T>(this List<T> list, int index1, int index2)
    {
        T tempStorage = list[index1];
        list[index1] = list[index2];
        list[index2] = tempStorage;
    }

    /// <summary>
    /// Returns a new texture in which pixels outside a centered circle, with radius half the
    /// shorter side, are transparent; the source is not modified. For a 100×50 texture the radius
    /// is 25 around (50, 25). Pixel (50, 0) lies exactly 25 away and is cleared, since the test is
    /// strictly less than. The source must be readable for GetPixels.
    /// </summary>
    public static Texture2D RoundCrop(this Texture2D sourceTexture)
    {
        int width = sourceTexture.width;
        int height = sourceTexture.height;
        float radiusf;
        if (width < height)
            radiusf = width / 2f;
        else
            radiusf = height / 2f;

        float centerxf = width / 2f;
        float centeryf = height / 2f;
        
        Vector2 center = new Vector2(centerxf, centeryf);
        Color[] sourcePixels = sourceTexture.GetPixels(0, 0, width, height);
        Color[] newPixels = new Color[width * height];

        // set the new pixels to that of the new cropped texture
        for (int h = 0; h < height; h++) // for loops interate through x,y
        {
            for (int w = 0; w < width; w++)
            {
                // GetPixels returns rows from bottom to top, so h * width + w indexes the same
                // pixel in both arrays.
                int i = h * width + w;
                if (Vector2.Distance(new Vector2(w, h), center) < radiusf){
                    newPixels[i] = sourcePixels[i];
                }
                else{
                    newPixels[i] = Color.clear;
                }
            }
        }
        // create a new texture and set its pixels and return it
        Texture2D newTexture = new Texture2D(width, height);
        newTexture.SetPixels(newPixels);
        newTexture.Apply();
        return newTexture;
    }

    public static string JsonToString(this string target, string s)
    {
        // The separator is a regex pattern, and the second piece is returned: "a:b:c" split on ":"
        // gives "b". Input with no match throws IndexOutOfRangeException.
        return Regex.Split(target, s)[1];
    }

    /// <summary>
    /// Fisher–Yates shuffle in place. Random.Range with int bounds excludes the maximum, so each
    /// slot i swaps with a random index from i to the end. Lists with zero or one item are left
    /// unchanged.
    /// </summary>
    public static void Shuffle<T>(this IList<T> ts)
    {
        var count = ts.Count;
        var last = count - 1;
        for (var i = 0; i < last; ++i)
        {
            var r = UnityEngine.Random.Range(i, count);
            var tmp = ts[i];
            ts[i] = ts[r];
            ts[r] = tmp;
        }
    }

    /// <summary>
    /// Abbreviates with Indian units: crore from 10,000,000 and lakh from 100,000, both to two
    /// decimals, and thousands to one decimal. For example, 2,500,000 gives "25L", 12,345 gives
    /// "12.3K" and 999 gives "999". The number format follows the current culture.
    /// </summary>
    public static string ConvertToCurrency(this int amount)
    {
        double aValue = 0;
        if (amount >= 10000000)
        {
            aValue = Math.Round(amount / 10000000f, 2);
            return aValue.ToString() + "Cr";
        }
        else if (amount >= 100000)
        {
            aValue = Math.Round(amount / 100000f, 2);
            return aValue.ToString() + "L";
        }
        else if (amount >= 1000)
        {
            aValue = Math.Round(amount / 1000f, 1);
            return aValue.ToString() + "K";
        }
        else
            return amount.ToString("N0");
    }

    /// <summary>
    /// Uses the same thresholds as the int version; below 1000 the fraction is truncated, so 999.9
    /// gives "999".
    /// </summary>
    public static string ConvertToCurrency(this float amount)
    {
        double aValue = 0;
        if (amount >= 10000000)
        {
            aValue = Math.Round(amount / 10000000f, 2);
            return aValue.ToString() + "Cr";
        }
        else if (amount >= 100000)
        {
            aValue = Math.Round(amount / 100000f, 2);
            return aValue.ToString() + "L";
        }
        else if(amount >= 1000)
        {
            aValue = Math.Round(amount / 1000f, 1);
            return aValue.ToString() + "K";
        }
        else
            return ((int)amount).ToString("N0");
    }

    /// <summary>
    /// Groups digits in the Indian style: the last three digits form one group, and the digits
    /// before them go in pairs. Tracing 1234567 (seven digits), commas go before indexes 2 and 4,
    /// giving "12,34", then ",567", so "12,34,567"; 123456 becomes "1,23,456". Four digits or fewer
    /// get no comma, so 1234 stays "1234". The sign is stripped before grouping and added back.
    /// </summary>
    public static string ConvertToIndian(this int amount)
    {
        string value = amount.ToString();
        if (amount < 0) value = value.Substring(1);

        int l = value.Length, i = 0;
        String res = "", str = value;
        if (value.Length > 4)
        {
            while (i < l - 3)
            {
                if (l % 2 == 1)
                {
                    if (i % 2 == 0 && i != 0)
                        res = res + ",";
                }
                else
                {
                    if (i % 2 != 0 && i != 0)
                        res = res + ",";
                }
                res = res + str[i];
                i++;
            }
            res = res + "," + str[i] + str[i + 1] + str[i + 2];

            if(amount < 0)
                return "-" + res;

            return res;
        }
        else
        {
            if (amount < 0)
                return "-" + value;

            return value;
        }
    }

    public static string ConvertToIndian(this float amount)
    {
        // Truncates toward zero first, so 12345.9 gives "12,345" and -0.5 gives "0".
        int fltToInt = (int)amount;
        string value = fltToInt.ToString();
        if (fltToInt < 0) value = value.Substring(1);

        int l = value.Length, i = 0;
        String res = "", str = value;
        if (value.Length > 4)
        {
            while (i < l - 3)
            {
                if (l % 2 == 1)
                {
                    if (i % 2 == 0 && i != 0)
                        res = res + ",";
                }
                else
                {
                    if (i % 2 != 0 && i != 0)
                        res = res + ",";
                }
                res = res + str[i];
                i++;
            }
            res = res + "," + str[i] + str[i + 1] + str[i + 2];

            if (amount < 0)
                return "-" + res;

            return res;
        }
        else
        {
            if (fltToInt < 0)
                return "-" + value;

            return value;
        }
    }

    public static DateTime FromUnixTime(this long unixTime)
    {
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The value is taken as milliseconds, not seconds: 86,400,000 is midnight on 2 January
        // 1970 UTC, returned in local time.
        return epoch.AddMilliseconds(unixTime).ToLocalTime();
    }

    public static DateTime FromUnixTime(this string unixTime)
    {
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // long.Parse throws on a non-numeric string.
        return epoch.AddMilliseconds(long.Parse(unixTime)).ToLocalTime();
    }

    public static string JsonToString(this string target)
    {
        // Returns the text between the first and second double quote: for "\"abc\":1" the split
        // gives "", "abc" and ":1", so the result is "abc".
        return Regex.Split(target, "\"")[1];
    }
}
