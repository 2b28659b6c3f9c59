/*
 * Pauses gameplay when shown: it sets IsHint, stops Time.timeScale, and pulses the hint button in
 * an endless 1.15-scale yoyo that keeps running at zero time scale. LevelHint opens HintUI.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GuiteHint : UIBase
{

    public Button hintButton;

    public override void DoOnEntering()
    {
        MainUIController.IsHint = true;
        Time.timeScale = 0;
        hintButton.transform.DOScale(1.15f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
    }
    public override void DoOnExiting()
    {
        base.DoOnExiting();
    }

    public void LevelHint()
    {
        UIManager.Instance.PushUIPanel("HintUI");
    }

}
