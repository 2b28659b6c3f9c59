/*
 * Confirmation dialog for erasing saved progress. Start assigns fonts, and each entry refreshes
 * the localized title and button labels and fades the background from clear to 60% opacity over
 * 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DeleteDataUI : UIBase
{
    // Start is called before the first frame update

    public Text tileText;
    public Text yesButtonText;
    public Text noButtonText;


    protected override void Start()
    {
        languageManage.Instance.FontInstialize(tileText);
        languageManage.Instance.FontInstialize(yesButtonText);
        languageManage.Instance.FontInstialize(noButtonText);

        base.Start();
    }



    public override void LanguageInitialize()
    {
        tileText.text = languageManage.Instance.DeleteDataUI_tileText;
        yesButtonText.text = languageManage.Instance.DeleteDataUI_YesButtonText;
        noButtonText.text = languageManage.Instance.DeleteDataUI_NoButtonText;
    }

    public override void DoOnEntering()
    {
        gameObject.SetActive(true);
        Image image = GetComponent<Image>();
        image.color = new Color(0, 0, 0, 0);
        image.DOFade(0.6f, 0.3f);
        LanguageInitialize();
    }
    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears every PlayerPrefs key first, then asks LevelManger to delete its file, and only then
    /// pops this dialog.
    /// </summary>
    public void DeleteFileButton()
    {
        PlayerPrefs.DeleteAll();
        LevelManger.Instance.DeleteFile();

        UIManager.Instance.PopUIPanel();
    }

    /// <summary>
    /// The no path: it pops the dialog without touching any data.
    /// </summary>
    public void Close()
    {
        UIManager.Instance.PopUIPanel();
    }
}
