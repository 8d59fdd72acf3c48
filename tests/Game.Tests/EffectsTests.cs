/*
 * Checks the sprite-flipbook effects and the FPS label. Each effect runs on the host's clock. A
 * one-shot effect turns its object off and calls back when it ends, and a looping one runs until
 * stopped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest
{
    // An effect enabled again starts from its first sprite (PlaySpriteEffect's reset is
    // OnEnable, as PlaySpriteRendererEffect's).
    [Fact]
    public void SpriteEffectsRestartFromTheFirstSprite()
    {
        GameObject tObject = new GameObject("Effect");
        PlaySpriteEffect tEffect = tObject.AddComponent<PlaySpriteEffect>();
        tEffect.mEffectObject = tObject;
        tEffect.mEffectImg = tObject.AddComponent<Image>();
        tEffect.mEffect_Sprite = new List<Sprite> { new Sprite("a"), new Sprite("b"), new Sprite("c") };
        GameObject tOther = new GameObject("RendererEffect");
        PlaySpriteRendererEffect tRenderer = tOther.AddComponent<PlaySpriteRendererEffect>();
        tRenderer.mEffectObject = tOther;
        tRenderer.mEffectImg = tOther.AddComponent<SpriteRenderer>();
        tRenderer.mEffect_Sprite = tEffect.mEffect_Sprite;
        bool tIsCalledBack = false;

        // Three sprites at 0.1 s each finish within 0.5 s, leaving the last sprite, c, on the
        // image.
        tEffect.Play_SpriteEffect(0.1f, false);
        tRenderer.Play_SpriteEffect(0.1f, false, () => tIsCalledBack = true);
        Host.Run(0.5f);
        Assert.False(tObject.activeSelf);
        Assert.True(tIsCalledBack);
        Assert.Equal("c", tEffect.mEffectImg.sprite.name);

        tObject.SetActive(true);
        tOther.SetActive(true);
        Assert.Equal("a", tEffect.mEffectImg.sprite.name);
        Assert.Equal("a", tRenderer.mEffectImg.sprite.name);

        // A looping effect runs until stopped.
        tEffect.Play_SpriteEffect(0.1f, true);
        Host.Run(1f);
        tEffect.Stop_SpriteEffect();
        Host.Run(1f);
        Assert.True(tObject.activeSelf);
    }

    // The FPS label shows the frame time and rate.
    [Fact]
    public void FpsLabel()
    {
        Host.Run(2f);
        // 16.7 ms is 1000 / 60 rounded to one decimal, so the host's frames last 1/60 s.
        Assert.Equal("16.7 ms (60 fps)", GUI.lastLabel);
    }
}
