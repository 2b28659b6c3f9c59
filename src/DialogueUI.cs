/*
 * Runs a scripted conversation for the current level. On entering, it hides the main buttons, the
 * GameReadyUI instance and any tutorialUI instance, sets the player portrait from skin data and
 * the other speaker's portrait from the scene name, and then loads the dialogue XML for the system
 * language. Only rows whose scene equals the numeric scene name are kept. TextWork types one row
 * at a time with DOText, and dialogueIndex is the shared cursor between it and NextButton. The
 * next button unlocks only when typing ends. When the rows run out the panel is popped, and
 * DoOnExiting shows the hidden objects again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Security;
using Mono.Xml;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialogueUI : UIBase
{
    /// <summary>
    /// Rebuilt on each ReadXML call and holds only the rows for the active scene, in file order.
    /// </summary>
    private List<DialogueData> DialogueDataList;
    /// <summary>
    /// Index of the next row TextWork will show; it starts at 0 and is only ever incremented.
    /// </summary>
    private int dialogueIndex = 0;
    public TextAsset EnghlishDialogueXML;
    public TextAsset traditionalChinese0DialogueXML;
    public TextAsset simplifiedChineseDialogueXML;
    public Text contentText;
    public Image playerImage, roleImage;
    public Button nextButton;

    public Image maskImage;
    private GameObject GameReadyUIObj, tutorialUIObj;

    /// <summary>
    /// Checks every level record, and each skin row with CurrentLevel 1 loads its sprite. A later
    /// match overwrites an earlier one, so the last matching row in list order sets the portrait.
    /// With no match, the sprite keeps whatever it already had.
    /// </summary>
    private void MissSwitchInstialize()
    {
        List<LevelManger.LevelDate> Dates = LevelManger.Instance.ReadXML();

        for (int i = 0; i < Dates.Count; i++)
        {
            if (Dates[i].Name == "Skin02" && Dates[i].CurrentLevel == 1)
            {
                playerImage.sprite = Resources.Load("Skin02", typeof(Sprite)) as Sprite;
            }

            if (Dates[i].Name == "Skin03" && Dates[i].CurrentLevel == 1)
            {
                playerImage.sprite = Resources.Load("Skin03", typeof(Sprite)) as Sprite;
            }

            if (Dates[i].Name == "Skin04" && Dates[i].CurrentLevel == 1)
            {
               playerImage.sprite = Resources.Load("Skin04", typeof(Sprite)) as Sprite;
            }

            if (Dates[i].Name == "Skin05" && Dates[i].CurrentLevel == 1)
            {
                playerImage.sprite = Resources.Load("Skin05", typeof(Sprite)) as Sprite;
            }

            if (Dates[i].Name == "Skin06" && Dates[i].CurrentLevel == 1)
            {
                playerImage.sprite = Resources.Load("Skin06", typeof(Sprite)) as Sprite;
            }


        }
    }

    /// <summary>
    /// The language choice falls through as follows: ChineseSimplified and the generic Chinese
    /// value both use the simplified file, ChineseTraditional uses the traditional file, and any
    /// other language uses the English one.
    /// </summary>
    private void ReadXML()
    {
        DialogueDataList = new List<DialogueData>();
        SecurityParser xmlDoc = new SecurityParser();

        if (Application.systemLanguage.ToString() == "ChineseSimplified")
        {
            xmlDoc.LoadXml(simplifiedChineseDialogueXML.ToString());
        }
        else if (Application.systemLanguage.ToString() == "ChineseTraditional")
        {
            xmlDoc.LoadXml(traditionalChinese0DialogueXML.ToString());
        }
        else if (Application.systemLanguage.ToString() == "Chinese")
        {
            xmlDoc.LoadXml(simplifiedChineseDialogueXML.ToString());
        }
        else
        {
            xmlDoc.LoadXml(EnghlishDialogueXML.ToString());
        }
        // Only direct children tagged "table" become rows, and other tags are skipped.
        SecurityElement xmlRoot = xmlDoc.ToXml();

        foreach (SecurityElement securityElement in xmlRoot.Children)
        {
            if (securityElement.Tag == "table")
            {
                DialogueData dialogueData = new DialogueData();
                // Both this attribute and the active scene's name must parse as integers, or
                // int.Parse throws a FormatException and the list stays partly filled.
                dialogueData.scene = int.Parse(securityElement.Attribute("scene"));
                dialogueData.isPlayerSay = securityElement.Attribute("isPlayerSay");
                dialogueData.concent = securityElement.Attribute("concent");
                // The invariant culture makes a value such as "1.5" read as 1.5 seconds even on
                // devices whose locale uses a comma as the decimal mark.
                dialogueData.time = float.Parse(securityElement.Attribute("time"), System.Globalization.CultureInfo.InvariantCulture);
                // For example, in scene "8" a row with scene="8" is kept and a row with scene="12"
                // is dropped.
                if (dialogueData.scene == int.Parse(SceneManager.GetActiveScene().name))
                {
                    DialogueDataList.Add(dialogueData);
                }
            }
        }
    }

    protected override void Start()
    {
        languageManage.Instance.FontInstialize(contentText);
        base.Start();
    }
    public override void DoOnEntering()
    {
        // The portraits are chosen before the coroutines start, so the first line never shows with
        // a stale image.
        MissSwitchInstialize();

        playerImage.gameObject.SetActive(false);
        roleImage.gameObject.SetActive(false);
        maskImage.gameObject.SetActive(false);


        contentText.text = string.Empty;

        MainUIController.Instance.HidenButton();

        GameReadyUIObj = GameObject.Find("GameReadyUI(Clone)");
        // GameObject.Find only returns active objects, so this relies on the ready panel being
        // active and present when the dialogue opens.
        GameReadyUIObj.SetActive(false);

        if (GameObject.Find("tutorialUI(Clone)") != null)
        {
            // tutorialUIObj stays null when no tutorial panel exists, and DoOnExiting checks for
            // that.
            tutorialUIObj = GameObject.Find("tutorialUI(Clone)");
            tutorialUIObj.SetActive(false);
        }

        // The object must be active before StartCoroutine, because Unity cannot start coroutines
        // on an inactive GameObject.
        gameObject.SetActive(true);
        roleInitialize();
        // The list must be filled before TextWork reads it after its 1.2 second delay.
        ReadXML();


        StartCoroutine(TextWork(1.2f));
        // The mask and the first line both appear after the same 1.2 second delay.
        StartCoroutine(UIDiscover(1.2f));

    }


    public override void DoOnExiting()
    {
        MainUIController.Instance.ShowButton();
        // Re-enables the ready panel that DoOnEntering stored, so that reference must still exist
        // when this runs.
        GameReadyUIObj.SetActive(true);
        gameObject.SetActive(false);

        if (tutorialUIObj != null)
        {
            tutorialUIObj.SetActive(true);
        }

    }

    private IEnumerator UIDiscover(float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        maskImage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Each call shows at most one row. For three rows, calls one to three display rows 0 to 2, and
    /// the fourth call pops the panel.
    /// </summary>
    private IEnumerator TextWork(float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        // Clears the text so DOText types the new line from empty instead of appending to the
        // previous one.
        contentText.text = string.Empty;
        if (dialogueIndex < DialogueDataList.Count)
        {

            // Only the string "1" counts as the player speaking, and any other value shows the
            // other speaker.
            if (DialogueDataList[dialogueIndex].isPlayerSay == "1")
            {
                playerImage.gameObject.SetActive(true);
                roleImage.gameObject.SetActive(false);

            }
            else
            {
                playerImage.gameObject.SetActive(false);
                roleImage.gameObject.SetActive(true);
            }

            // DOText types the whole line over the row's time in seconds, with rich text enabled
            // and no scrambling. When typing finishes, TextWorkOnComplete unlocks the next button.
            contentText.DOText(DialogueDataList[dialogueIndex].concent, DialogueDataList[dialogueIndex].time, true, ScrambleMode.None).OnComplete(TextWorkOnComplete);
            // Advanced right after the tween starts, so the next call reads the following row.
            dialogueIndex++;
        }
        else
        {
            UIManager.Instance.PopUIPanel();
        }

    }
    /// <summary>
    /// Runs only when a line finishes typing, so the button stays locked while text is still
    /// appearing.
    /// </summary>
    private void TextWorkOnComplete()
    {
        nextButton.interactable = true;
    }
    public void NextButton()
    {

        // A zero wait still yields one frame before the next line is cleared and typed.
        StartCoroutine(TextWork(0f));
        nextButton.interactable = false;
    }
    /// <summary>
    /// Only the listed scene names change the speaker sprite, and any other scene leaves it
    /// unchanged. These scene names are the same ones GameReadyUI.ready treats specially.
    /// </summary>
    private void roleInitialize()
    {
        switch (SceneManager.GetActiveScene().name)
        {
            case "2":
                roleImage.sprite = Resources.Load("Sheep", typeof(Sprite)) as Sprite;
                break;
            case "8":
                roleImage.sprite = Resources.Load("Ghost", typeof(Sprite)) as Sprite;
                break;
            case "12":
                roleImage.sprite = Resources.Load("Golem", typeof(Sprite)) as Sprite;
                break;
            case "19":
                roleImage.sprite = Resources.Load("CrossBomber", typeof(Sprite)) as Sprite;
                break;
            case "26":
                roleImage.sprite = Resources.Load("Pangolin", typeof(Sprite)) as Sprite;
                break;
            case "34":
                roleImage.sprite = Resources.Load("Taurog", typeof(Sprite)) as Sprite;
                break;
            case "42":
                roleImage.sprite = Resources.Load("UFO", typeof(Sprite)) as Sprite;
                break;
            case "51":
                roleImage.sprite = Resources.Load("Cymball", typeof(Sprite)) as Sprite;
                break;
            case "60":
                roleImage.sprite = Resources.Load("BabyPorcupine", typeof(Sprite)) as Sprite;
                break;
            case "67":
                roleImage.sprite = Resources.Load("Portal", typeof(Sprite)) as Sprite;
                break;
            case "76":
                roleImage.sprite = Resources.Load("GlassyNeve", typeof(Sprite)) as Sprite;
                break;
            case "89":
                roleImage.sprite = Resources.Load("Yeti", typeof(Sprite)) as Sprite;
                break;

        }
    }


    /// <summary>
    /// A single dialogue row. ReadXML overwrites all four fields for every row, so the defaults
    /// apply only to a freshly built instance.
    /// </summary>
    public class DialogueData
    {
        public int scene = 1;
        public string isPlayerSay = "1";
        public string concent = string.Empty;
        public float time;

    }
}
