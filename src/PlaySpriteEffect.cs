/*
 * Plays a frame-by-frame animation on a UI Image by swapping through mEffect_Sprite. Each sprite
 * is held for tTime seconds, either once or in a loop, and the effect object is deactivated after
 * a single pass ends. A new play call stops the running coroutine first. Stop_SpriteEffect halts
 * the animation and leaves the object active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaySpriteEffect : MonoBehaviour
{
    public GameObject mEffectObject;
    public Image mEffectImg;
    public List<Sprite> mEffect_Sprite = new List<Sprite>(); // 이펙트 스프라이트들

    /// <summary>
    /// Rebuilt on every play call and shared by every frame of that run.
    /// </summary>
    public WaitForSeconds mWaitFrame;

    private Coroutine EffectCoroutine;

    private void OnEnable()
    {
        if (mEffect_Sprite.Count != 0)
        {
            mEffectImg.sprite = mEffect_Sprite[0]; // 첫 스프라이트로 이미지 초기화
        }
    }

    // Sprite 이펙트 재생
    public void Play_SpriteEffect(float tTime, bool tIsLoop)
    {
        if (mEffect_Sprite.Count != 0)
        {
            mWaitFrame = new WaitForSeconds(tTime);

            // Stopping the old run keeps two coroutines from swapping sprites on the same Image.
            if (EffectCoroutine != null)
            {
                StopCoroutine(EffectCoroutine);
                EffectCoroutine = null;
            }
            
            EffectCoroutine = StartCoroutine(EffectPlay(tIsLoop));
        }
    }

    // 이펙트 재생
    private IEnumerator EffectPlay(bool tIsLoop)
    {
        do
        {
            for (int i = 0; i < mEffect_Sprite.Count; i++)
            {
                mEffectImg.sprite = mEffect_Sprite[i];
                yield return mWaitFrame;
            }

        } while (tIsLoop);

        // Reached only when tIsLoop is false. A looping run ends only by Stop or by disabling, so
        // the object stays active.
        mEffectObject.SetActive(false);
    }

    // 코루틴 스톱
    public void Stop_SpriteEffect()
    {
        // The current sprite stays on screen.
        if (EffectCoroutine != null)
        {
            StopCoroutine(EffectCoroutine);
            EffectCoroutine = null;
        }
    }
}
