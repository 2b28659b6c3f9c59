/*
 * Credits panel whose five Text fields get their font once in Start and their localized strings
 * from languageManage on every entry. Entering also sets the panel's background Image fully
 * transparent and fades it to half opacity over 0.3 seconds. Exiting only deactivates the panel,
 * and Close asks UIManager to pop a panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CreatorsUI : UIBase
{
    // Start is called before the first frame update

    public Text tileText;
    public Text GameDesignText;
    public Text DormerioText;
    public Text programmingText;
    public Text NorradexText;

    public override void LanguageInitialize()
    {
        tileText.text = languageManage.Instance.CreatorsUI_tileText;
        GameDesignText.text = languageManage.Instance.CreatorsUI_GameDesignText;
        DormerioText.text = languageManage.Instance.CreatorsUI_DormerioText;
        programmingText.text = languageManage.Instance.CreatorsUI_programmingText;
        NorradexText.text = languageManage.Instance.CreatorsUI_NorradexText;
    }

    /// <summary>
    /// Only the fonts are set here; the text contents are refilled in DoOnEntering, so a language
    /// change shows the next time the panel opens.
    /// </summary>
    protected override void Start()
    {
        languageManage.Instance.FontInstialize(tileText);
        languageManage.Instance.FontInstialize(GameDesignText);
        languageManage.Instance.FontInstialize(DormerioText);
        languageManage.Instance.FontInstialize(programmingText);
        languageManage.Instance.FontInstialize(NorradexText);

        base.Start();
    }
    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
        GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        GetComponent<Image>().DOFade(0.5f, 0.3f);
        LanguageInitialize();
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
