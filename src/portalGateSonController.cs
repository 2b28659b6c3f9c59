/*
 * When BeFatherOfEnemy is called, this gate piece reparents to itself every enemy in the player's
 * allEnemy list, and the player too, if each is within 1 unit, so they move with it. DetachChild
 * releases all its children. Start must run first to find the player by tag.
 */
using UnityEngine;

public class portalGateSonController : MonoBehaviour
{
    // Start is called before the first frame update

    Transform player;


    void Start()
    {
        player=GameObject.FindWithTag("Player").transform;

    }

    public void BeFatherOfEnemy(){

        foreach(Transform enemy in player.GetComponent<playerController>().allEnemy){
           if(Vector3.Distance(transform.position,enemy.position)<1f){
            enemy.parent=transform;

           }
        }
         if(Vector3.Distance(transform.position,player.position)<1f){
            player.parent=transform;

           }
    }
    public void DetachChild(){

        transform.DetachChildren();
    }
}
