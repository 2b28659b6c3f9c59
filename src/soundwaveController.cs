/*
 * Moves a sound-wave object 15 units in a requested direction over 4 seconds, then destroys it
 * when the tween completes.
 */
using UnityEngine;
using DG.Tweening;


public class soundwaveController : MonoBehaviour
{
    // Start is called before the first frame update

    public soundWaveDirection _soundDirevtion;
    void Start()
    {
        
    }

    /// <summary>
    /// The move is relative to the position at call time. For example, at y 2, Up targets y 17. A
    /// value outside the four cases starts no tween, so this method never destroys the object in
    /// that case.
    /// </summary>
    public void move(soundWaveDirection dirction){
        switch(dirction){

            case soundWaveDirection.Up:
            transform.DOMoveY(transform.position.y+15,4f).OnComplete(destroySelf);
            break;
            case soundWaveDirection.Left:
            transform.DOMoveX(transform.position.x-15f,4f).OnComplete(destroySelf);

            break;
            case soundWaveDirection.Down:
            transform.DOMoveY(transform.position.y-15f,4f).OnComplete(destroySelf);

            break;
            case soundWaveDirection.Right:
            transform.DOMoveX(transform.position.x+15f,4f).OnComplete(destroySelf);

            break;
        }
    }
    public void destroySelf(){

        Destroy(gameObject);
    }
}
