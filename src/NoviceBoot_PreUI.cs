/*
 * Shows the intro panel before the tutorial. It fades its background from transparent to 0.3 alpha
 * and shows localized text. Its button pops this panel and pushes NoviceBootUI, and exiting
 * destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class NoviceBoot_PreUI : UIBase
{
    public Text content;
    public override void LanguageInitialize()
    {
        content.text = languageManage.Instance.NoviceBootPreUI_Content;
    }
    protected override void Start()
    {
        languageManage.Instance.FontInstialize(content);
        base.Start();
    }
    public override void DoOnEntering()
    {

        Image image = transform.GetComponent<Image>();
        image.color = new Color(0, 0, 0, 0f);
        // Without SetUpdate(true), this fade follows Time.timeScale.
        image.DOFade(0.3f, 0.3f);
        LanguageInitialize();

    }
    public override void DoOnExiting()
    {
        Destroy(gameObject);
    }

    public void OnButten()
    {
        // The pop runs before the push, so this panel exits before the tutorial panel enters.
        UIManager.Instance.PopUIPanel();
        UIManager.Instance.PushUIPanel("NoviceBootUI");

    }
}
