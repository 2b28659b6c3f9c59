/*
 * Runs the pause menu. Entering sets IsHint, stops Time.timeScale while keeping DOTween at 1,
 * fades the background to 0.3 alpha, and slides the sound and back-to-chapter buttons right by 4
 * and 2 world units. ReStart reverses those moves and fades out, and once the fade completes it
 * restores time and pops the panel. OnSoundButton toggles Mute and sets EffectVolume to 1 or 0.
 * OnBackTOChapterButton restores time, shrinks catMask and loads "UIChange".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class PauseUI : UIBase
{
    public Button reStartButton;
    public Transform soundButton, backTOChapterButton;


    public override void DoOnEntering()
    {
        MainUIController.IsHint = true;
        Time.timeScale = 0;
        DOTween.timeScale = 1;
        reStartButton.interactable = true;
        transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        // SetUpdate(true) keeps these tweens running while Time.timeScale is 0.
        transform.GetComponent<Image>().DOFade(0.3f, 0.2f).SetUpdate(true);


        gameObject.SetActive(true);
        soundButton.DOMoveX(soundButton.position.x + 4, 0.2f).SetUpdate(true);
        backTOChapterButton.DOMoveX(backTOChapterButton.position.x + 2, 0.2f).SetUpdate(true);
        transform.SetSiblingIndex(transform.GetSiblingIndex() - 2);
        if (SoundManager.Instance.Mute == false)
        {


            // The icon is chosen from the current Mute flag so it matches the state when the menu
            // opens.
            soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("button_gameplay_sound");
        }
        else
        {
            soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("button_gameplay_soundOff");

        }
    }
    public override void DoOnExiting()
    {
        gameObject.SetActive(false);
    }

    public void OnSoundButton()
    {
        if (SoundManager.Instance.Mute == true)
        {
            soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("button_gameplay_sound");
            SoundManager.Instance.Mute = false;
            SoundManager.Instance.EffectVolume = 1;
        }
        else
        {
            soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("button_gameplay_soundOff");
            SoundManager.Instance.Mute = true;
            SoundManager.Instance.EffectVolume = 0;
        }

    }
    public void ReStart()
    {

        // Disabling the button stops repeated clicks from queuing extra slides. Each DOMoveX is
        // relative to the current position, so another click would move the buttons a further 4
        // and 2 units.
        reStartButton.interactable = false;
        soundButton.DOMoveX(soundButton.position.x - 4, 0.2f).SetUpdate(true);
        backTOChapterButton.DOMoveX(backTOChapterButton.position.x - 2, 0.2f).SetUpdate(true);
        // Time.timeScale is restored only in ReStartOnComplete, after this fade completes.
        transform.GetComponent<Image>().DOFade(0, 0.2f).SetUpdate(true).OnComplete(ReStartOnComplete);
        MainUIController.IsHint = false;

    }
    private void ReStartOnComplete()
    {
        Time.timeScale = 1;
        UIManager.Instance.PopUIPanel();
    }
    public void OnBackTOChapterButton()
    {
        MainUIController.IsHint = false;

        DOTween.timeScale = 1;
        Time.timeScale = 1;
        catMask.Instance.ScaleSmall();
        // WaitForSeconds uses scaled time, so Time.timeScale must be 1 before this coroutine
        // starts, or the scene would never load.
        StartCoroutine(LoadScene(catMask.Instance.scaleTime, "UIChange"));
    }
    private IEnumerator LoadScene(float time, string scenc)
    {
        yield return new WaitForSeconds(time);
        DOTween.timeScale = 1;
        SceneManager.LoadScene(scenc);
    }



}
