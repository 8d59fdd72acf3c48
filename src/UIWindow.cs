using UnityEngine;

/// <summary>
/// A window on an active object that shows or hides its panel.
/// </summary>
public class UIWindow : MonoBehaviour
{
    public bool mIsOpen;
    public GameObject mPanel;
    public Animation mOpenAni;

    public void Open(bool tIsAni)
    {
        mIsOpen = true;
        mPanel.SetActive(true);

        if (tIsAni)
        {
            mOpenAni.Play();
        }
    }

    public void Close()
    {
        mIsOpen = false;
        mPanel.SetActive(false);
    }
}
