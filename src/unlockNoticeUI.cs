/*
 * Notice panel: entering calls fadeInOut01.FadeIn, and Close calls FadeOut over 0.3 seconds and
 * pops the panel, which exiting deactivates.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class unlockNoticeUI : UIBase
{

    //1、场景淡出
    public override void DoOnEntering()
    {
        fadeInOut01.Instance.FadeIn();
    }

    #region base
    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region UI interpretation

    public void Close()
    {
        fadeInOut01.Instance.FadeOut(0.3f);
        UIManager.Instance.PopUIPanel();
    }
    #endregion
}
