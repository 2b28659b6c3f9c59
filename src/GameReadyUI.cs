/*
 * Shows the pre-level banner and handles its ready button. On entering, it loads localized chapter
 * names, converts the numeric scene name into a chapter title and a chapter-stage label, and moves
 * itself two places back among its siblings. ready branches on the scene name. Scene 1 pushes
 * TipsUI and then TutorialUI, scene 2 pushes NoviceBoot_PreUI, and each of eleven other listed
 * scenes pushes TipsUI. Any other scene sets isActiveEnemy on the player found by tag in Start.
 * The panel destroys itself in every branch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameReadyUI : UIBase
{
    Transform player;
    public Text LevelText;
    public Text LevelNameText;
    public Text readyButtonText;
    /// <summary>
    /// English defaults for the four chapter names, used until LanguageInitialize replaces them.
    /// </summary>
    string AncientWoods = "Ancient Woods";
    string EndlessDesert = "Endless Desert";
    string EmeraldMountain = "Emerald Mountain";
    string AuroraSnowfield = "Aurora Snowfield";


    /// <summary>
    /// Called at the start of every DoOnEntering, so the banner follows the current language each
    /// time it opens.
    /// </summary>
    public override void LanguageInitialize()
    {
        AncientWoods = languageManage.Instance.GameReadyUI_AncientWoods;
        EndlessDesert = languageManage.Instance.GameReadyUI_EndlessDesert;
        EmeraldMountain = languageManage.Instance.GameReadyUI_EmeraldMountain;
        AuroraSnowfield = languageManage.Instance.GameReadyUI_AuroraSnowfield;

        readyButtonText.text = languageManage.Instance.GameReadyUI_ReadyButton;
    }
    protected override void Start()
    {
        // Requires an object tagged Player in the scene, because ready uses this transform in its
        // fallback branch.
        player = GameObject.FindWithTag("Player").transform;
        languageManage.Instance.FontInstialize(LevelText);
        languageManage.Instance.FontInstialize(LevelNameText);
        languageManage.Instance.FontInstialize(readyButtonText);
    }
    public override void DoOnEntering()
    {
        LanguageInitialize();
        // Each chapter covers 25 scene numbers. Scenes up to 25 use the raw name as the stage, so
        // "7" becomes "1-7".
        if (int.Parse(SceneManager.GetActiveScene().name) <= 25)
        {
            LevelNameText.text = AncientWoods;
            LevelText.text = "1-" + SceneManager.GetActiveScene().name;
        }
        else if (int.Parse(SceneManager.GetActiveScene().name) >= 26 && int.Parse(SceneManager.GetActiveScene().name) <= 50)
        {
            LevelNameText.text = EndlessDesert;
            // The stage is the scene number minus 25, so scene 34 becomes "2-9".
            LevelText.text = "2-" + (int.Parse(SceneManager.GetActiveScene().name) - 25).ToString();

        }
        else if (int.Parse(SceneManager.GetActiveScene().name) >= 51 && int.Parse(SceneManager.GetActiveScene().name) <= 75)
        {
            LevelNameText.text = EmeraldMountain;
            // Scene 60 becomes "3-10".
            LevelText.text = "3-" + (int.Parse(SceneManager.GetActiveScene().name) - 50).ToString();

        }
        else if (int.Parse(SceneManager.GetActiveScene().name) >= 76 && int.Parse(SceneManager.GetActiveScene().name) <= 100)
        {
            LevelNameText.text = AuroraSnowfield;
            // Scene 89 becomes "4-14". Scene numbers above 100 match no branch and leave both
            // texts as they were.
            LevelText.text = "4-" + (int.Parse(SceneManager.GetActiveScene().name) - 75).ToString();

        }
        // A lower sibling index draws the panel earlier, which places it behind the two siblings
        // that were directly before it.
        transform.SetSiblingIndex(transform.GetSiblingIndex() - 2);
    }
    /// <summary>
    /// The scene names here are the same ones DialogueUI.roleInitialize recognizes. In those scenes
    /// this method does not set isActiveEnemy; for scene 2 NoviceBootUI sets it later.
    /// </summary>
    public void ready()
    {

        if (SceneManager.GetActiveScene().name == "1")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            // Pushed after TipsUI, so the tutorial panel follows the tips panel in UIManager's
            // order.
            UIManager.Instance.PushUIPanel("TutorialUI");
            // Destroy takes effect at the end of the frame, so the sound call that follows still
            // runs.
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "2")
        {
            UIManager.Instance.PushUIPanel("NoviceBoot_PreUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "8")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "12")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "19")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "26")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "34")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "42")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "51")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "60")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "67")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "76")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else if (SceneManager.GetActiveScene().name == "89")
        {
            UIManager.Instance.PushUIPanel("TipsUI");
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }
        else
        {
            // For scenes without a special panel, this starts the enemies directly.
            player.GetComponent<playerController>().isActiveEnemy = true;
            Destroy(gameObject);
            SoundManager.Instance.PlayButtonAudio();
        }

    }



}
