/*
 * Plays a scripted intro with no input. Each coroutine waits, fades or swaps Images, then starts
 * the next step, and tween OnComplete callbacks hand control on after each scroll of the shared
 * parent Transform all. Positions cached in Start serve as swap targets, and catFarPosition and
 * enemySheepPosition are later overwritten as scratch values. The sequence ends by pushing TipsUI,
 * shrinking the cat mask and loading selectChapter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class Story : MonoBehaviour
{
    // Start is called before the first frame update

    public Image cat;
    public Image backGroundNear;
    public Image backGroundFar;
    public Image enemySheep;
    public Image enemySheep02;
    public Image enemyLong;
    public Image catFar;
    public Image catLeft;
    public Image line01;
    public Image line02;
    public Image line03;
    public Image line04;
    public Transform all;
    public Image missSwitch;
    public Image missSwitchBig;
    public Image backGroundNear02;


    Vector3 enemySheepPosition;
    Vector3 catFarPosition;
    Vector3 enemyLongPosition;
    Vector3 allStartPosition;
    /// <summary>
    /// Positions must be cached before anything moves. allStartPosition is the x that
    /// BackGroundMoveOnComplete03 scrolls back to.
    /// </summary>
    void Start()
    {
         catFarPosition=catFar.transform.position;
         enemySheepPosition=enemySheep.transform.position;
         allStartPosition=all.position;
        StartCoroutine(BackGoundNearDiscover());
        
    }

    /// <summary>
    /// After 0.5 s, the near background fades in over 0.8 s. The next coroutine starts at once, so
    /// its own 0.8 s wait ends as this fade ends.
    /// </summary>
    IEnumerator BackGoundNearDiscover(){

        yield return new WaitForSeconds(0.5f);

       backGroundNear.DOFade(1,0.8f);
         StartCoroutine(BackGoundNearDespear());
    }
    /// <summary>
    /// The far background and far cat snap to full alpha behind the near layer. 1.2 s later, the
    /// cat and the near background fade out together.
    /// </summary>
    IEnumerator BackGoundNearDespear(){

        yield return new WaitForSeconds(0.8f);
        backGroundFar.color=new Color(1,1,1,1);
        catFar.color=new Color(1,1,1,1);
       yield return new WaitForSeconds(1.2f);
       cat.DOFade(0,0.8f);
       backGroundNear.DOFade(0,0.8f);
       StartCoroutine(EnemyDesCover());
    }
    IEnumerator EnemyDesCover(){

        yield return new WaitForSeconds(1);
       
       enemySheep.DOFade(1,0.3f);
       StartCoroutine(CatFarDesapear());
    }
    IEnumerator CatFarDesapear(){
        yield return new WaitForSeconds(1);
       catFar.DOFade(0,0.3f);
       StartCoroutine(CatLeftDiscover());
    }
    /// <summary>
    /// The sequence forks here. SwitchPosition and BackGroundMove run in parallel, and only
    /// BackGroundMove's chain carries the story on.
    /// </summary>
    IEnumerator CatLeftDiscover(){
        yield return new WaitForSeconds(0.3f);
       catLeft.DOFade(1,0.3f);
       StartCoroutine(SwitchPosition());
       StartCoroutine(BackGroundMove());

    }
    /// <summary>
    /// catLeft jumps to the sheep's cached start spot and the sheep to the far cat's spot, while
    /// line01 flashes to full alpha and fades over 0.5 s.
    /// </summary>
    IEnumerator SwitchPosition(){
        yield return new WaitForSeconds(0.5f);
       line01.color=new Color(1,1,1,1);
       line01.DOFade(0,0.5f);
       catLeft.transform.position=enemySheepPosition;
       enemySheep.transform.position=catFarPosition;
       catLeft.GetComponent<Animator>().Play("burtfx3");

    }
    /// <summary>
    /// Uses catFarPosition as a temporary to swap catLeft and enemyLong. This runs 1 s after the
    /// bullet is fired, before DestryBullet removes enemyLong.
    /// </summary>
    IEnumerator SwitchPosition02(){
        yield return new WaitForSeconds(1f);

       catFarPosition=catLeft.transform.position;
         catLeft.transform.position=enemyLong.transform.position;
        enemyLong.transform.position=catFarPosition;
        line02.color=new Color(1,1,1,1);
        line02.DOFade(0,0.5f);
      catLeft.GetComponent<Animator>().Play("burt_idle2");
       StartCoroutine(BackGroundMove02());
    }
    
    /// <summary>
    /// Same swap with enemySheep02. The completion of the line03 fade, not the wait, starts the
    /// scroll back.
    /// </summary>
    IEnumerator SwitchPosition03(){
        yield return new WaitForSeconds(1f);

       catFarPosition=catLeft.transform.position;
         catLeft.transform.position=enemySheep02.transform.position;
        enemySheep02.transform.position=catFarPosition;
        line03.color=new Color(1,1,1,1);

      line03.DOFade(0,0.5f).OnComplete(BackGroundMoveOnComplete03);
        
    }
    
    /// <summary>
    /// enemySheep is moved to (1000,1000,0), and missSwitch takes the spot it held.
    /// </summary>
    IEnumerator SwitchPosition04(){
        yield return new WaitForSeconds(0.5f);
   
       enemySheepPosition=enemySheep.transform.position;

        missSwitch.transform.position=enemySheepPosition;
        enemySheep.transform.position=new Vector3(1000,1000,0);
        line04.color=new Color(1,1,1,1);
        line04.DOFade(0,0.5f);
    
   
    }
    /// <summary>
    /// Scrolls the whole scene 8 units left over 1.5 s at constant speed. The target is read at
    /// start, so x 0 ends at -8.
    /// </summary>
    IEnumerator BackGroundMove(){
        yield return new WaitForSeconds(0.7f);
       all.DOMoveX(all.position.x-8f,1.5f).SetEase(Ease.Linear).OnComplete(BackGroundMoveOnComplete);
         
    }
    IEnumerator BackGroundMove02(){
        yield return new WaitForSeconds(0.7f);
       all.DOMoveX(all.position.x-2.5f,1f).SetEase(Ease.Linear).OnComplete(BackGroundMove02OnComplete);

    }
    void BackGroundMove02OnComplete(){

        StartCoroutine(SwitchPosition03());
    }

    void BackGroundMoveOnComplete(){

       // DestryBullet removes the bullet and enemyLong after 2.5 s.
       bullet= Instantiate(Resources.Load<Transform>("bullet"),enemyLong.transform.position,enemyLong.transform.rotation).gameObject;
       bullet.transform.DOMoveX(bullet.transform.position.x-10,2.5f).SetEase(Ease.Linear).OnComplete(DestryBullet);
      // The swap coroutine runs alongside the bullet's flight rather than after it.
      StartCoroutine(SwitchPosition02());

    }
    void DestryBullet(){

        Destroy(bullet);
        Destroy(enemyLong.gameObject);
    }
    /// <summary>
    /// Holds only the latest bullet, and DestryBullet destroys whatever this refers to.
    /// </summary>
    GameObject bullet;
    /// <summary>
    /// Returns all to its cached x over 3 s, undoing both scrolls (8 + 2.5 units).
    /// </summary>
    void BackGroundMoveOnComplete03(){

        all.DOMoveX(allStartPosition.x,3f).SetEase(Ease.Linear).OnComplete(BackGroundMoveBackOnComplete); 
    }
    void BackGroundMoveBackOnComplete(){
        StartCoroutine(SwitchPosition04());
        StartCoroutine(missSwitchDisapear());

    }

    /// <summary>
    /// The second near background and the big switch show at once. After 2 s, the small switch and
    /// the far background fade out.
    /// </summary>
    IEnumerator missSwitchDisapear(){
        backGroundNear02.color=new Color(1,1,1,1);
        missSwitchBig.color=new Color(1,1,1,1);
        yield return new WaitForSeconds(2);
        missSwitch.DOFade(0,0.3f);
        backGroundFar.DOFade(0,0.3f);
        StartCoroutine(Tips());
    }
    IEnumerator Tips(){

        yield return new WaitForSeconds(1f);
        UIManager.Instance.PushUIPanel("TipsUI");

        StartCoroutine(CatMaskScaleSmall());
    }
     IEnumerator CatMaskScaleSmall(){
        yield return new WaitForSeconds(3);
       catMask.Instance.ScaleSmall();

        StartCoroutine(LodingScene()); 
        
    }
    /// <summary>
    /// The wait is catMask.Instance.scaleTime, read when this coroutine starts.
    /// </summary>
    IEnumerator LodingScene(){
         
         yield return new WaitForSeconds(catMask.Instance.scaleTime);
        UnityEngine.SceneManagement.SceneManager.LoadScene("selectChapter");
         
    }
}
