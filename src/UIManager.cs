/*
 * Runs a stack of UI panels. Awake loads prefabs from Resources under "UI/" by name, skipping any
 * that are not found. PushUIPanel pauses the top panel, gets or creates the named panel, enters it
 * and pushes it. PopUIPanel exits the top panel and resumes the one below. Each name is
 * instantiated at most once and reused, so the same instance can appear on the stack several
 * times.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	[HideInInspector]
	public string ResourceDir = "UI";
	/// <summary>
	/// The top is the most recently pushed panel; pushing does not check for duplicates.
	/// </summary>
	Stack<UIBase> UIStack = new Stack<UIBase>();
	/// <summary>
	/// Instances created on first push, one per name, never removed, reused afterwards.
	/// </summary>
	Dictionary<string, UIBase> currentUIDict = new Dictionary<string, UIBase>();
	/// <summary>
	/// Filled only in Awake, and only with names whose prefab was found.
	/// </summary>
	Dictionary<string, GameObject> UIObjectDict = new Dictionary<string, GameObject>();

	private static UIManager _instance;
	public static UIManager Instance
	{
		get
		{
			return _instance;
		}
	}

	// Use this for initialization
	private void Awake()
	{
		_instance = this;
		// Throws if no active object named Canvas exists when Awake runs.
		UIParent = GameObject.Find("Canvas").transform;
		LoadAllUIObject("cloudOpen");//主界面打开动画
		LoadAllUIObject("starUI");//结算星星界面
		LoadAllUIObject("GameReadyUI");//解锁关卡等待界面
		LoadAllUIObject("ConfigUI");//声音设置界面
		LoadAllUIObject("shopUI");//商店界面
		LoadAllUIObject("unLockNoticeUI");//解锁关卡UI
		LoadAllUIObject("TipsUI");//提示信息界面
		LoadAllUIObject("PauseUI");//暂停UI
		LoadAllUIObject("HintUI");//当前提示所剩数量
		LoadAllUIObject("TutorialUI");//教程魔女

		LoadAllUIObject("UnlockChapter01_2UI");//章节解锁界面1-2
		LoadAllUIObject("UnlockChapter02_1UI");//章节解锁界面2-1
		LoadAllUIObject("UnlockChapter02_2UI");//章节解锁界面2-2
		LoadAllUIObject("UnlockChapter03_1UI");//章节解锁界面3-1
		LoadAllUIObject("UnlockChapter03_2UI");//章节解锁界面3-2
		LoadAllUIObject("UnlockChapter04_1UI");//章节解锁界面4-1
		LoadAllUIObject("UnlockChapter04_2UI");//章节解锁界面4-2

		LoadAllUIObject("Role01BookUI");//角色圖鑑界面
		LoadAllUIObject("Role02BookUI");//角色圖鑑界面
		LoadAllUIObject("Role03BookUI");//角色圖鑑界面
		LoadAllUIObject("Role04BookUI");//角色圖鑑界面
		LoadAllUIObject("Role05BookUI");//角色圖鑑界面
		LoadAllUIObject("Role06BookUI");//角色圖鑑界面
		LoadAllUIObject("Role07BookUI");//角色圖鑑界面
		LoadAllUIObject("Role08BookUI");//角色圖鑑界面
		LoadAllUIObject("Role09BookUI");//角色圖鑑界面
		LoadAllUIObject("Role10BookUI");//角色圖鑑界面
		LoadAllUIObject("Role11BookUI");//角色圖鑑界面
		LoadAllUIObject("Role12BookUI");//角色圖鑑界面
		LoadAllUIObject("Role13BookUI");//角色圖鑑界面
		LoadAllUIObject("GuiteHint");//引导提示界面
		LoadAllUIObject("CreatorsUI");//制作人员界面
		LoadAllUIObject("CatApocalypseUI");//喵喵末世界面
		LoadAllUIObject("DialogueUI");//剧情对话UI
		LoadAllUIObject("NoviceBootUI");//新手引导的食物表情
		LoadAllUIObject("SubscribeUI");//订阅优惠券
		LoadAllUIObject("SpecialGiftUI");//弹出特殊礼包界面
		LoadAllUIObject("RewardHintUI");//领取免費提示界面
		LoadAllUIObject("RewardsSpecialGiftUI");//领取特殊礼包结果界面
		LoadAllUIObject("RewardCoinUI");//领取魔女币结果界面
		LoadAllUIObject("RewardHintOrCoinUI");//领取魔女币界面
		LoadAllUIObject("NoviceBoot_PreUI");//教程预告界面
		LoadAllUIObject("PurchaseResultsUI");//购买完成提示
		LoadAllUIObject("DeleteDataUI");//清楚数据界面
		LoadAllUIObject("ShareAchieveUI");//分享并获取成就
		LoadAllUIObject("LoadUI");//首页的加载界面
		LoadAllUIObject("RewardSubUI");//领取付费会员奖励
	}

	public void PushUIPanel(string UIName)
	{
		if (UIStack.Count > 0)
		{
			UIBase previousPanel = UIStack.Peek();
			previousPanel.DoOnPausing();
		}

		UIBase current = GetUIBase(UIName);
		// Entering runs before the push, so if a panel pushes another panel inside DoOnEntering,
		// that second panel lands below it on the stack.
		current.DoOnEntering();

		UIStack.Push(current);
	}

	private UIBase GetUIBase(string UIName)
	{
		// Returns the cached instance when this name was already created.
		foreach (string item in currentUIDict.Keys)
		{
			if (item == UIName)
			{
				return currentUIDict[UIName];
			}
		}
		// A name never loaded in Awake throws KeyNotFoundException here. SetParent with false
		// keeps the prefab's local layout under the Canvas.
		GameObject UIObject = GameObject.Instantiate(UIObjectDict[UIName]);
		UIObject.transform.SetParent(UIParent, false);
		UIBase current = UIObject.GetComponent<UIBase>();
		currentUIDict.Add(UIName, current);

		return current;
	}

	public void PopUIPanel()
	{
		// Popping an empty stack does nothing.
		if (UIStack.Count == 0)
		{
			return;
		}
		UIBase current = UIStack.Pop();
		current.DoOnExiting();

		if (UIStack.Count > 0)
		{
			UIBase previousPanel = UIStack.Peek();
			previousPanel.DoOnResuming();
		}
	}

	private Transform UIParent;
	private void LoadAllUIObject(string UIName)
	{
		// For example, "TipsUI" loads "UI/TipsUI" while ResourceDir has its default value.
		string path = ResourceDir + "/" + UIName;
		var prefab = Resources.Load<GameObject>(path);
		if (prefab)
		{
			// Add throws if the same name is loaded twice, so each name is listed once in Awake.
			UIObjectDict.Add(UIName, prefab);
		}
	}
}
