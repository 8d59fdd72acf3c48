/*
 * Animates a SpriteRenderer through mEffect_Sprite, holding each sprite for tTime seconds, either
 * once or in a loop. A new play call restarts it from the first sprite. When a run plays through
 * once without looping, the optional callback runs and then the effect object is deactivated.
 * Stopping skips both of these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaySpriteRendererEffect : MonoBehaviour
{
    public GameObject mEffectObject;
    public SpriteRenderer mEffectImg;
    public List<Sprite> mEffect_Sprite = new List<Sprite>(); // 이펙트 스프라이트들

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
    public void Play_SpriteEffect(float tTime, bool tIsLoop, System.Action tAction = null)
    {
        if (mEffect_Sprite.Count != 0)
        {
            mWaitFrame = new WaitForSeconds(tTime);

            if (EffectCoroutine != null)
            {
                StopCoroutine(EffectCoroutine);
                EffectCoroutine = null;
            }

            // The callback is passed into the coroutine, so each run keeps its own callback even
            // if it is restarted.
            EffectCoroutine = StartCoroutine(EffectPlay(tIsLoop, tAction));
        }
    }

    // 이펙트 재생
    private IEnumerator EffectPlay(bool tIsLoop, System.Action tAction = null)
    {
        do
        {
            for (int i = 0; i < mEffect_Sprite.Count; i++)
            {
                mEffectImg.sprite = mEffect_Sprite[i];
                yield return mWaitFrame;
            }

        } while (tIsLoop);

        // Runs before the object is deactivated, so the callback still sees it active.
        if (tAction != null)
        {
            tAction();
        }

        mEffectObject.SetActive(false);
    }

    // 코루틴 스톱
    public void Stop_SpriteEffect()
    {
        if (EffectCoroutine != null)
        {
            StopCoroutine(EffectCoroutine);
            EffectCoroutine = null;
        }
    }
}
