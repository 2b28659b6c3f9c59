/*
 * Runs the title scene. Start resets a flag, keeps the screen awake, grants the one-time hint
 * stock and localizes the texts. It also starts an endless meteor loop: each DOTween move's
 * completion callback destroys the current meteor and spawns the next. The play button shrinks the
 * cat mask, waits out its scale time, then loads level "1" or "UIChange".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mianSceneStart : MonoBehaviour
{
    public Text Tile;
    public Text PlayButton;
    public Button KTButton;
    private Transform meteor;//陨石prefab
    /// <summary>
    /// The only live meteor; meteorMove relies on this reference to destroy the previous instance
    /// before spawning another.
    /// </summary>
    private Transform meteorObj;//陨石实例化物体，用于dotweenhuodong

    void Start()
    {
        PlayerPrefs.SetInt("IsNotCatMask", 0);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;//屏幕不休眠
        HintReward();
        meteor = Resources.Load<Transform>("meteor");//陨石特效预制体
        meteorObj = Instantiate(meteor, new Vector3(Random.Range(-2.9f, 9.1f), 6, 0), meteor.rotation);//陨石实例化

        // Example: a spawn at x=4 ends at (-3, 1, 0) after 2 seconds; since spawn x spans -2.9 to
        // 9.1, end x spans -9.9 to 2.1.
        meteorObj.DOMove(new Vector3(meteorObj.position.x - 7f, meteorObj.position.y - 5f, 0), 2f).OnComplete(meteorMove);//陨石移动路线，陨石在x轴在-2.9~9.1,y轴在6,z轴在0，实例化物体，还有陨石的旋转角度（陨石默认没有旋转角度，方便还原使用），陨石坐标x要减7,y要减5,z不动
        LanguageInitialize();//语言初始化
    }
    /// <summary>
    /// 语言初始化
    /// </summary>
    private void LanguageInitialize()
    {
        languageManage.Instance.FontInstialize(PlayButton);
        if (languageManage.Instance.currentLanguage == languageManage.Instance.traditionalChinese || languageManage.Instance.currentLanguage == languageManage.Instance.simplifiedChinese)
        {
            Tile.font = Resources.Load<Font>("child");
            // Chinese fonts are enlarged by 10 points over the size already set on the Text.
            Tile.fontSize = Tile.fontSize + 10;
        }

        Tile.text = languageManage.Instance.tile;
        PlayButton.text = languageManage.Instance.PlayButton;
    }

    /// <summary>
    /// 陨石移动，无限循环
    /// </summary>
    private void meteorMove()
    {
        // Must run before meteorObj is reassigned, or the old instance loses its only reference
        // and stays in the scene.
        Destroy(meteorObj.gameObject);//销毁原物体

        meteorObj = Instantiate(meteor, new Vector3(Random.Range(-2.9f, 9.1f), 6, 0), meteor.rotation);
        meteorObj.DOMove(new Vector3(meteorObj.position.x - 7f, meteorObj.position.y - 5f, 0), 2f).OnComplete(meteorMove);
    }

    //点击开始游戏
    public void StartButton()
    {
        catMask.Instance.ScaleSmall();//大圆提前变小
        StartCoroutine(LodingStory());//等一会再跳转场景，大圆有变小过程
        SoundManager.Instance.PlayButtonAudio();//点击探索按钮音效 
    }

    System.Collections.IEnumerator LodingStory()
    {
        // Waiting scaleTime lets the shrink started in StartButton finish before the scene is
        // replaced.
        yield return new WaitForSeconds(catMask.Instance.scaleTime);//等大圆变小完成 
        if (LevelManger.Instance.ReadXML("1").Cleared == 0)//关卡1未通关
        {
            SceneManager.LoadScene("1");//跳转关卡
        }
        else//关卡1已通关
        {
            SceneManager.LoadScene("UIChange");
        }
    }

    //设置按钮
    public void ConfigButton()
    {
        UIManager.Instance.PushUIPanel("ConfigUI");//配置界面
    }

    //提示被使用不会重新置3，所以开始游戏的时候检查一遍是否提示可以重置为3，防止没玩过游戏的玩家直接按提示弹出提示
    private void HintReward()
    {
        // GetInt returns 0 for a missing key, so a first launch gets 3 hints exactly once.
        if (PlayerPrefs.GetInt("hintReward") == 0)//为0，提示没有被置为3过
        {
            PlayerPrefs.SetInt("hint", 3);//重置提示数为3
            PlayerPrefs.SetInt("hintReward", 1);//表示使用过置3，以后不会再置3，防止玩家刷提示
        }
    }

    //创作团队按钮
    public void CreatorsUI()
    {
        UIManager.Instance.PushUIPanel("CreatorsUI");//创作团队界面
    }
}
