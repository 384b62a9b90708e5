/*
 * Checks helper code on its own. GGSSettings setters, called on any created instance, change what
 * the static getters return, and with no asset to load each getter falls back to its field's name.
 * ArrayExt.RemoveAt and the array Sort and Contains extensions are checked on plain arrays.
 */
using System;
using com.ootii.Collections;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void SettersWriteTheSharedInstance()
    {
        ScriptableObject.CreateInstance<GGSSettings>().SetNAME("Shark");
        ScriptableObject.CreateInstance<GGSSettings>().SetIOS_APP_ID("42");
        Assert.Equal("Shark", GGSSettings.getNAME());
        Assert.Equal("42", GGSSettings.getIOS_APP_ID());
    }

    [Fact]
    public void DefaultsAreTheFieldNamesWhenNoAssetLoads()
    {
        // Reads only fields the setter test does not write, so run order cannot change these
        // results.
        Assert.Equal("UNITY_PROJECT_ID_ANDROID", GGSSettings.getUNITY_PROJECT_ID_ANDROID());
        Assert.Equal("UNITY_PROJECT_ID_IOS", GGSSettings.getUNITY_PROJECT_ID_IOS());
        Assert.Equal("UNITY_ADS_ANDROID", GGSSettings.getUNITY_ADS_ANDROID());
    }

    [Fact]
    public void RemoveAtShiftsTheTailAndIgnoresBadIndexes()
    {
        int[] a = { 1, 2, 3, 4, 5 };
        ArrayExt.RemoveAt(ref a, 1);
        Assert.Equal(new[] { 1, 3, 4, 5 }, a);
        // RemoveAt at 4, one past the four items left, and at -1 must return without replacing the
        // array, which Assert.Same checks through this saved reference.
        int[] same = a;
        ArrayExt.RemoveAt(ref a, 4);
        ArrayExt.RemoveAt(ref a, -1);
        Assert.Same(same, a);
        int[] empty = new int[0];
        ArrayExt.RemoveAt(ref empty, 0);
        Assert.Empty(empty);
    }

    [Fact]
    public void SortAndContains()
    {
        int[] a = { 3, 1, 2 };
        a.Sort((x, y) => x - y);
        Assert.Equal(new[] { 1, 2, 3 }, a);
        string[] s = { null, "a" };
        Assert.True(s.Contains("a"));
        Assert.True(s.Contains(null));
        Assert.False(s.Contains("b"));
    }
}
