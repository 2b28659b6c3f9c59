/*
 * Belt piece that registers itself with the player's controller in Start, adding its Transform to
 * allTransmission and subscribing to OnWork. Each time OnWork fires, it plays the belt animation
 * that matches its set direction.
 */
using UnityEngine;

public class transmissionController : MonoBehaviour
{
    // Start is called before the first frame update

   public enum Direction{Up,Right,Down,Left}
    public Direction _direction;
    playerController playerScript;
    GameObject player;


    void Start()
    {
        playerScript=GameObject.FindWithTag("Player").GetComponent<playerController>();
        playerScript.OnWork+=playShotAnim;
        player=GameObject.FindWithTag("Player");
        playerScript.allTransmission.Add(transform);
    }

    /// <summary>
    /// Only _direction picks the Animator state; for example, Down plays belt_fxD.
    /// </summary>
    public void playShotAnim(GameObject target){

        if(_direction ==Direction.Left)
        GetComponent<Animator>().Play("belt_fx");
        if(_direction ==Direction.Right)
        GetComponent<Animator>().Play("belt_fxR");
        if(_direction ==Direction.Down)
        GetComponent<Animator>().Play("belt_fxD");
        if(_direction ==Direction.Up)
        GetComponent<Animator>().Play("belt_fxU");
    }
}
