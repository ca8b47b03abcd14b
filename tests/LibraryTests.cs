/*
 * Tests two library pieces directly. The first is MultiKeyDictionary, whose indexer creates an
 * inner dictionary for a missing outer key while ContainsKey only looks. The second is
 * ImageEffectBase, checked through a small subclass added to the main camera.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LibraryTests : HostTest
{
    // A caller of its own: an image effect that uses the material
    class Effect : ImageEffectBase
    {
        /// <summary>
        /// Exposes the base class's material getter so the test can compare instances across reads.
        /// </summary>
        public Material Material => material;
    }

    [Fact]
    public void TheIndexerAddsOnAMissAndContainsKeyDoesNot()
    {
        var dictionary = new MultiKeyDictionary<int, string, int>();
        Assert.False(dictionary.ContainsKey(1, "a"));
        Assert.Empty(dictionary);
        dictionary[1]["a"] = 5;
        Assert.True(dictionary.ContainsKey(1, "a"));
        Assert.False(dictionary.ContainsKey(1, "b"));
        // Reading dictionary[2] adds an empty inner dictionary, so Count is 2 although only one
        // value was ever stored.
        Assert.Empty(dictionary[2]);
        Assert.Equal(2, dictionary.Count);
    }

    Effect AddEffect(Shader shader)
    {
        Effect effect = Find("Main Camera").AddComponent<Effect>();
        effect.shader = shader;
        // The short wait lets the host advance so the new component runs its startup checks before
        // enabled is read.
        Do("wait 0.02");
        return effect;
    }

    [Fact]
    public void AnImageEffectNeedsSupportAndMakesItsMaterialOnce()
    {
        Assert.False(AddEffect(null).enabled);
        Assert.False(AddEffect(new Shader { isSupported = false }).enabled);
        SystemInfo.supportsImageEffects = false;
        Assert.False(AddEffect(new Shader()).enabled);
        SystemInfo.supportsImageEffects = true;
        Effect effect = AddEffect(new Shader());
        Assert.True(effect.enabled);
        Material material = effect.Material;
        Assert.Same(material, effect.Material);
        // The material is created once and then reused, and it is hidden and never saved.
        Assert.Equal(HideFlags.HideAndDontSave, material.hideFlags);
        effect.enabled = false;
        // Disabling the effect destroys the material, so == null is true through Unity's equality
        // and the next read makes a new one.
        Assert.True(material == null);
        Assert.NotSame(material, effect.Material);
    }
}
