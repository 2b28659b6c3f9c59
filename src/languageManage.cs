/*
 * Picks the player's language from the system language at Awake, then fills each public string
 * field with that language's text from Resources/language.xml by reflection. Each row element
 * names a field in its name attribute and holds one attribute per language, named after the
 * SystemLanguage value, such as English or ChineseSimplified. Panels read the fields through the
 * static Instance, which the last awakened copy sets, and FontInstialize gives a Text the child
 * font when the language is either Chinese.
 */
using System.Security;
using Mono.Xml;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 语言管理: every text the panels show, in the player's language, read from Resources/language.xml
/// (a row a string, an attribute a language).
/// </summary>
public class languageManage : MonoBehaviour
{
	private static languageManage _instance;
	public static languageManage Instance
	{
		get { return _instance; }
	}

	public readonly SystemLanguage traditionalChinese = SystemLanguage.ChineseTraditional;
	public readonly SystemLanguage simplifiedChinese = SystemLanguage.ChineseSimplified;
	/// <summary>
	/// Awake overwrites this in every branch before the texts load, so a value set in the inspector
	/// never takes effect.
	/// </summary>
	public SystemLanguage currentLanguage = SystemLanguage.English;

	/// <summary>
	/// Each public string field from here down is filled in Awake by its exact name. A field with
	/// no matching row stays null, and when two rows share a name, the later row's text wins.
	/// </summary>
	public string tile, PlayButton;
	public string CreatorsUI_tileText, CreatorsUI_GameDesignText, CreatorsUI_DormerioText, CreatorsUI_programmingText, CreatorsUI_NorradexText;
	public string DeleteDataUI_tileText, DeleteDataUI_YesButtonText, DeleteDataUI_NoButtonText;
	public string GameReadyUI_AncientWoods, GameReadyUI_EndlessDesert, GameReadyUI_EmeraldMountain, GameReadyUI_AuroraSnowfield, GameReadyUI_ReadyButton;
	public string HintUI_tile, HintUI_youHave, HintUI_hintNow, HintUI_yes, HintUI_watchAd, HintUI_GetHints, HintUI_laterText;
	public string NoviceBootPreUI_Content, NoviceBootUI_bubbleText01, NoviceBootUI_bubbleText02, NoviceBootUI_bubbleText03, NoviceBootUI_bubbleText04;
	public string PurchaseResultsUI_tileText, PurchaseResultsUI_buttonText, PurchaseResultsUI_coin01Text, PurchaseResultsUI_coin02Text,
		PurchaseResultsUI_hint01Text, PurchaseResultsUI_hint02Text, PurchaseResultsUI_skin02Text, PurchaseResultsUI_skin03Text,
		PurchaseResultsUI_skin04Text, PurchaseResultsUI_skin05Text, PurchaseResultsUI_skin06Text, PurchaseResultsUI_sunscribeText;
	public string RewardCoinUI_YouGot, RewardCoinUI_coins, RewardCoinUI_tileText, RewardCoinUI_ButtonText;
	public string RewardHintOrCoinUI_YouGot1Hint, RewardHintOrCoinUI_YouGot, RewardHintOrCoinUI_coins, RewardHintOrCoinUI_tileText, RewardHintOrCoinUI_ButtonText;
	public string RewardHintUI_tile, RewardHintUI_YouGot1Hint, RewardHintUI_ButtonText, RewardHintUI_ButtonLater;
	public string RewardSubUI_tile, RewardSubUI_button, RewardSubUI_tileContinue, RewardSubUI_noSkinText,
		RewardSubUI_skin02text, RewardSubUI_skin03text, RewardSubUI_skin04text, RewardSubUI_skin05text, RewardSubUI_skin06text;
	public string RewardsSpecialGiftUI_YouGot, RewardsSpecialGiftUI_coins, RewardsSpecialGiftUI_tileText, RewardsSpecialGiftUI_ButtonText;
	public string Role01BookUI_nameText, Role01BookUI_contentText, Role01BookUI_instructionText;
	public string Role02BookUI_nameText, Role02BookUI_contentText, Role02BookUI_instructionText;
	public string Role03BookUI_nameText, Role03BookUI_contentText, Role03BookUI_instructionText;
	public string Role04BookUI_nameText, Role04BookUI_contentText, Role04BookUI_instructionText;
	public string Role05BookUI_nameText, Role05BookUI_contentText, Role05BookUI_instructionText;
	public string Role06BookUI_nameText, Role06BookUI_contentText, Role06BookUI_instructionText;
	public string Role07BookUI_nameText, Role07BookUI_contentText, Role07BookUI_instructionText;
	public string Role08BookUI_nameText, Role08BookUI_contentText, Role08BookUI_instructionText;
	public string Role09BookUI_nameText, Role09BookUI_contentText, Role09BookUI_instructionText;
	public string Role10BookUI_nameText, Role10BookUI_contentText, Role10BookUI_instructionText;
	public string Role11BookUI_nameText, Role11BookUI_contentText, Role11BookUI_instructionText;
	public string Role12BookUI_nameText, Role12BookUI_contentText, Role12BookUI_instructionText;
	public string Role13BookUI_nameText, Role13BookUI_contentText, Role13BookUI_instructionText;
	public string ShareAchieveUI_tileText, SpecialGiftUI_tile, SubscribeUI_tile, SubscribeUI_NoButten, SubscribeUI_Content, TutorialUI_Text;
	public string ShopUI_hintText, ShopUI_coinText, ShopUI_skinText, ShopUI_sunscribeText, ShopUI_ADHintOrCoinText, ShopUI_FreeText,
		ShopUI_HintGoods01Text, ShopUI_HintGoods02Text, ShopUI_CoinADText, ShopUI_FreeCoinText, ShopUI_CoinGoods01Text, ShopUI_CoinGoods02Text,
		ShopUI_Skin01Text, ShopUI_Skin02Text, ShopUI_Skin03Text, ShopUI_Skin04Text, ShopUI_Skin05Text, ShopUI_Skin06Text,
		ShopUI_usingSkinText, ShopUI_ownSkinText, ShopUI_SunscribeBannerText, ShopUI_SunscribeText, ShopUI_SunscribeButtenText;
	public string TipsUI_tip01Text, TipsUI_tip02Text, TipsUI_tip03Text, TipsUI_tip04Text, TipsUI_tip05Text, TipsUI_tip06Text, TipsUI_tip07Text, TipsUI_tip08Text,
		TipsUI_tip09Text, TipsUI_tip10Text, TipsUI_tip11Text, TipsUI_tip12Text, TipsUI_tip13Text, TipsUI_tip14Text, TipsUI_tip15Text;

	/// <summary>
	/// The order matters: the language must be settled before the rows are read, because each row
	/// is read through currentLanguage's attribute.
	/// </summary>
	void Awake()
	{
		_instance = this;
		// The same choice as DialogueUI: plain Chinese reads as simplified.
		switch (Application.systemLanguage)
		{
			case SystemLanguage.ChineseTraditional:
				currentLanguage = traditionalChinese;
				break;
			case SystemLanguage.ChineseSimplified:
			case SystemLanguage.Chinese:
				currentLanguage = simplifiedChinese;
				break;
			default:
				// Any system language other than the three Chinese ones reads the English
				// attribute, so every row needs one for those players.
				currentLanguage = SystemLanguage.English;
				break;
		}

		// The XML arrives as one string from the language TextAsset. The parser turns it into a
		// SecurityElement tree whose root's direct children are the rows.
		SecurityParser xmlDoc = new SecurityParser();
		xmlDoc.LoadXml(Resources.Load<TextAsset>("language").text);
		foreach (SecurityElement row in xmlDoc.ToXml().Children)
		{
			// The attribute is named by the enum's text, e.g. ChineseSimplified, and a row lacking
			// it sets its field to null. A row name with no public field in this class makes
			// GetField return null, so SetValue throws and the later rows are not loaded.
			GetType().GetField(row.Attribute("name")).SetValue(this, row.Attribute(currentLanguage.ToString()));
		}
	}

	/// <summary>
	/// Chinese texts use the child font; English keeps the Text's own.
	/// </summary>
	public void FontInstialize(Text text)
	{
		// With English, the Text keeps its own font. Resources.Load returns null when there is no
		// child font, which leaves the Text with no font.
		if (currentLanguage == traditionalChinese || currentLanguage == simplifiedChinese)
		{
			text.font = Resources.Load<Font>("child");
		}
	}
}
