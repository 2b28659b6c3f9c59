/*
 * On entering, the panel activates and moves two places earlier among its siblings, so it draws
 * beneath them. Close pops it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CatApocalypseUI : UIBase
{
    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
        transform.SetSiblingIndex(transform.GetSiblingIndex() - 2);
    }
    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        UIManager.Instance.PopUIPanel();
    }
}
