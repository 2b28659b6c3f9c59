/*
 * Runs the four-step tutorial bubble used in scene 2. On entering, it spawns a HintHand prefab
 * that MainUIController holds, activates enemies, and starts stopTime. stopTime hides the bubble
 * and hand, waits, then shows them at a given position, freezes DOTween and calls
 * MainUIController.noviceBootUI. Each OnButten press advances index from 0 to 3, moves the panel
 * and bubble button, changes the text, resumes DOTween and starts another stopTime. At index 3 it
 * pops the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NoviceBootUI : UIBase
{
    public Image bubble;
    public Text bubbleText;
    public Button bubbleButton;
    int index = 0;
    private playerController playerScript;
    /// <summary>
    /// Default texts, replaced by LanguageInitialize before the first bubble is shown.
    /// </summary>
    private string bubbleText01 = "试试点击小火龙";
    private string bubbleText02 = "不能穿过树,试试点击恶魔羊";
    private string bubbleText03 = "试试点击另一只小火龙";
    private string bubbleText04 = "点击最后一只小火龙试试";
    
    
    protected override void Start()
    {
        languageManage.Instance.FontInstialize(bubbleText);
        base.Start();
    }
    public void OnButten()
    {
        if (index == 0)
        {
            // The hand is placed here at once, but the stopTime started below hides it for 0.3
            // seconds and then moves it to (0.3, -4, 0).
            Novice(new Vector3(155, -120, 0), bubbleText02);
            MainUIController.Instance.HintHand.position = new Vector3(0, -4, 0);
            // Resumes DOTween, which the previous stopTime froze, so tweens play during the pause
            // between steps.
            DOTween.timeScale = 1;
            index++;

            StartCoroutine(stopTime(0.3f, new Vector3(0.3f, -4, 0)));


        }

        else if (index == 1)
        {
            bubbleButton.transform.localPosition = new Vector3(-130f, 35, 0);
            StartCoroutine(stopTime(2f, new Vector3(2.3f, 0, 0)));
            Novice(new Vector3(225, -30, 0), bubbleText03);
            DOTween.timeScale = 1;
            index++;
        }

        else if (index == 2)
        {
            bubbleButton.transform.localPosition = new Vector3(125f, 43, 0);
            StartCoroutine(stopTime(2f, new Vector3(0.2f, 4, 0)));
            Novice(new Vector3(-115, 120, 0), bubbleText04);
            DOTween.timeScale = 1;
            index++;

        }
        else if (index == 3) {
           UIManager.Instance.PopUIPanel();
        }
    }
    /// <summary>
    /// The Z of the mouse's world point is set to 0, so the camera's depth does not add to the
    /// distance. GameObject.Find needs an active object with that exact name.
    /// </summary>
    private float MouseToRoleDistance(string roleName)
    {
        return Vector3.Distance(new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0), GameObject.Find(roleName).transform.position);
    }

    public override void LanguageInitialize()
    {
        bubbleText01 = languageManage.Instance.NoviceBootUI_bubbleText01;
        bubbleText02 = languageManage.Instance.NoviceBootUI_bubbleText02;
        bubbleText03 = languageManage.Instance.NoviceBootUI_bubbleText03;
        bubbleText04 = languageManage.Instance.NoviceBootUI_bubbleText04;
    }

    public override void DoOnEntering()
    {
        MainUIController.IsHint = true;
        // The hand is stored on MainUIController, so stopTime and the button steps move this
        // shared instance instead of a local copy.
        MainUIController.Instance.HintHand = Instantiate(Resources.Load<Transform>("HintHand"), new Vector3(2.3f, 0.2f, 0), transform.rotation);
        bubble.gameObject.SetActive(false);
        bubbleText.gameObject.SetActive(false);
        playerScript = GameObject.FindWithTag("Player").transform.GetComponent<playerController>();
        playerScript.isActiveEnemy = true;
        StartCoroutine(stopTime(2f, new Vector3(2.3f, 0, 0)));
        // Must run before the next line so the first bubble uses the localized text.
        LanguageInitialize();
        bubbleText.text = bubbleText01;
    }
    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
        
    }
    /// <summary>
    /// Moves this whole panel, not just the bubble image, to the given local position.
    /// </summary>
    private void Novice(Vector3 bubblePosition, string text)
    {
        transform.localPosition = bubblePosition;
        bubbleText.text = text;

    }
    private IEnumerator stopTime(float waitTime, Vector3 hintHandPosition)
    {
        bubble.gameObject.SetActive(false);
        bubbleText.gameObject.SetActive(false);
        bubbleButton.gameObject.SetActive(false);
        // Moves the hand far from its visible positions while the bubble is hidden.
        MainUIController.Instance.HintHand.position = new Vector3(100, 100, 0);
        // WaitForSeconds uses scaled time, so the wait depends on Time.timeScale.
        yield return new WaitForSeconds(waitTime);
        MainUIController.Instance.HintHand.position = hintHandPosition;
        bubble.gameObject.SetActive(true);
        bubbleText.gameObject.SetActive(true);
        bubbleButton.gameObject.SetActive(true);
        // Freezes every DOTween tween until the next OnButten sets the scale back to 1.
        DOTween.timeScale = 0;
        MainUIController.Instance.noviceBootUI();
    }



}
