/*
 * Shows the star result after a level. On entry it stops the music, moves the panel one step back
 * among its siblings and fades its background in. When the fade completes, starDisCover reveals up
 * to three stars through chained 0.2-second scale tweens, each with a sound, a star_fx effect and
 * a lit StarImage. Start fills the coin count and reward labels, shows the selected skin's sprite
 * and starts a two-second countdown back to the level screen, which StopGotoLevelScene can cancel.
 * NextLevelButton shrinks the cat mask and loads "UIChange" after its scaleTime.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class starUI : UIBase
{
    public Transform star01;
    public Transform star02;
    public Transform star03;

    public Image noStarImage;
    public Image oneStarImage;
    public Image twoStarImage;
    public Image threeStarImage;

    public Text noStarText;
    public Text oneStarText;
    public Text twoStarText;
    public Text threeStarText;

    public Transform Light;
    public Transform groundLight01;
    public Transform groundLight02;

    public Text CoinText;

    private float lightRotationVaule = 360;

    /// <summary>
    /// Prefab loaded once in Start and instantiated at each revealed star.
    /// </summary>
    private GameObject star_fx;

    public Image MissSwitch;
    public Transform star_fire;

    protected override void Start()
    {
        // Resets DOTween's global time scale so the tweens on this panel run at normal speed,
        // whatever value was left set.
        DOTween.timeScale = 1;

        CoinText.text = PlayerPrefs.GetInt("gameCoin").ToString();

        star_fx = Resources.Load("star_fx") as GameObject;

        // The no-star reward image is always lit, whatever the star count.
        noStarImage.GetComponent<StarImage>().BeLight();

        //分数文本初始化
        starTextInitialize();
        //星星皮肤初始化
        ImageInitialize();
        //2秒后返回左选关界面
        StartCoroutine("GotoLevelScene", 2);

    }

    //视频广告界面
    private IEnumerator ShowSpecialGiftVideo(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        UIManager.Instance.PushUIPanel("SpecialGiftUI");
    }

    //初始化当前图标样式
    private void ImageInitialize()
    {
        // Scans every saved record. The sprite changes only for a Skin02–06 record whose
        // CurrentLevel is 1, so with the default skin MissSwitch keeps its scene sprite; Skin04
        // also hides star_fire.
        List<LevelManger.LevelDate> xmlReadDate;

        xmlReadDate = LevelManger.Instance.ReadXML();

        for (int i = 0; i < xmlReadDate.Count; i++)
        {
            if (xmlReadDate[i].Name == "Skin02" && xmlReadDate[i].CurrentLevel == 1)
            {
                MissSwitch.sprite = Resources.Load<Sprite>("Skin02");
            }
            if (xmlReadDate[i].Name == "Skin03" && xmlReadDate[i].CurrentLevel == 1)
            {
                MissSwitch.sprite = Resources.Load<Sprite>("Skin03");
            }
            if (xmlReadDate[i].Name == "Skin04" && xmlReadDate[i].CurrentLevel == 1)
            {
                MissSwitch.sprite = Resources.Load<Sprite>("Skin04");
                star_fire.gameObject.SetActive(false);
            }
            if (xmlReadDate[i].Name == "Skin05" && xmlReadDate[i].CurrentLevel == 1)
            {
                MissSwitch.sprite = Resources.Load<Sprite>("Skin05");
            }
            if (xmlReadDate[i].Name == "Skin06" && xmlReadDate[i].CurrentLevel == 1)
            {
                MissSwitch.sprite = Resources.Load<Sprite>("Skin06");
            }
        }
      
    }

    //2秒钟后自动返回levelselect界面
    private IEnumerator GotoLevelScene(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // IsNotCatMask is saved as 1 before the fade to the level screen starts.
        PlayerPrefs.SetInt("IsNotCatMask", 1);
		fadeInOut01.Instance.FadeInToLevelUIScenc ();
    }

    //在2秒钟之内到达了下一关（2秒才能反应）
    public void StopGotoLevelScene()
    {
        // Works only because Start launched GotoLevelScene by name: the string form of
        // StopCoroutine stops coroutines started that way. A call within the two seconds keeps the
        // scene from changing.
        StopCoroutine("GotoLevelScene");
    }

    //四个按钮字符串更新显示
    private void starTextInitialize()
    {
        // Reward amounts come from MainUIController, one for each star result.
        noStarText.text = MainUIController.Instance.NoStarMoney.ToString();
        oneStarText.text = MainUIController.Instance.OneStarMoney.ToString();
        twoStarText.text = MainUIController.Instance.TowStarMoney.ToString();
        threeStarText.text = MainUIController.Instance.ThreeStarMoney.ToString();
    }

    #region base
    public override void DoOnEntering()
    {
        //游戏条件声音结束
        SoundManager.Instance.StopBGM();

        // Moving one index lower makes this panel draw before, and so behind, the sibling that was
        // just below it.
        transform.SetSiblingIndex(transform.GetSiblingIndex() - 1);

        transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);

        // The background fades from transparent to opaque over 0.5 seconds; stars appear only
        // after that, through starDisCover.
        transform.GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(starDisCover);


        // Ground lights follow the star count: one for one star, two for two or three, and none
        // for zero.
        switch (MainUIController.Instance.StarCount)
        {
            case 1:
                groundLight01.gameObject.SetActive(true);
                break;
            case 2:
                groundLight01.gameObject.SetActive(true);
                groundLight02.gameObject.SetActive(true);
                break;
            case 3:
                groundLight01.gameObject.SetActive(true);
                groundLight02.gameObject.SetActive(true);

                break;
        }
    }
    #endregion

    #region status effect

    private void starDisCover()
    {
        // The chain depends on the star count. For 1 it shows star01 only. For 2 it shows star01,
        // then star02Scale. For 3 it shows star01, then star03Scale for the second star, then
        // star03ScaleCallBack for the third, and also turns on Light. Each step waits for the
        // previous 0.2-second scale, so three stars finish after 0.6 seconds.
        switch (MainUIController.Instance.StarCount)
        {
            case 0:

                break;
            case 1:
                SoundManager.Instance.PlayAudio("star01");

                Instantiate(star_fx, star01.position, star01.rotation);

                star01.gameObject.SetActive(true);
                star01.localScale = new Vector3(0, 0, 0);
                // Scaling to x -1 leaves star01 mirrored horizontally, while the other stars scale
                // to 1.
                star01.DOScale(new Vector3(-1f, 1, 1), 0.2f);

                oneStarImage.GetComponent<StarImage>().BeLight();
                break;
            case 2:
                SoundManager.Instance.PlayAudio("star01");
                Instantiate(star_fx, star01.position, star01.rotation);

                star01.gameObject.SetActive(true);
                star01.localScale = new Vector3(0, 0, 0);
                star01.DOScale(new Vector3(-1f, 1, 1), 0.2f).OnComplete(star02Scale);

                oneStarImage.GetComponent<StarImage>().BeLight();
                break;
            case 3:
                SoundManager.Instance.PlayAudio("star01");

                Instantiate(star_fx, star01.position, star01.rotation);

                star01.gameObject.SetActive(true);
                star01.localScale = new Vector3(0, 0, 0);
                star01.DOScale(new Vector3(-1f, 1, 1), 0.2f).OnComplete(star03Scale);
                oneStarImage.GetComponent<StarImage>().BeLight();

                Light.gameObject.SetActive(true);

                break;
        }
    }

    private void star02Scale()
    {
        SoundManager.Instance.PlayAudio("star02");

        Instantiate(star_fx, star02.position, star02.rotation);

        star02.gameObject.SetActive(true);
        star02.localScale = new Vector3(0, 0, 0);
        star02.DOScale(1, 0.2f);

        twoStarImage.GetComponent<StarImage>().BeLight();
    }

    private void star03Scale()
    {
        // Reveals the second star in the three-star chain, then passes on to star03ScaleCallBack
        // for the third.
        SoundManager.Instance.PlayAudio("star02");
        Instantiate(star_fx, star02.position, star02.rotation);

        star02.gameObject.SetActive(true);
        star02.localScale = new Vector3(0, 0, 0);
        star02.DOScale(1, 0.2f).OnComplete(star03ScaleCallBack);

        twoStarImage.GetComponent<StarImage>().BeLight();
    }

    private void star03ScaleCallBack()
    {
        SoundManager.Instance.PlayAudio("star03");
        Instantiate(star_fx, star03.position, star03.rotation);

        star03.gameObject.SetActive(true);
        star03.localScale = new Vector3(0, 0, 0);
        star03.DOScale(1, 0.2f);
        threeStarImage.GetComponent<StarImage>().BeLight();
    }
    #endregion

    #region UI interation

    //猫的动画之后，进入下一个界面
    public void NextLevelButton()
    {
		Debug.Log ("111");
        catMask.Instance.ScaleSmall();
        // The wait lets the cat mask shrink before "UIChange" loads.
        StartCoroutine(LoadScene(catMask.Instance.scaleTime,"UIChange"));
    }

    private IEnumerator LoadScene(float time, string scenc)
    {
        // Waits the given number of seconds, then loads the named scene.
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene(scenc);
    }
    #endregion
}
