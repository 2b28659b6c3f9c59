/*
 * On start, if the parent object is named enemy01, its sprite is replaced by the enemy01shadow
 * resource; other parents are left unchanged.
 */
using UnityEngine;

public class shadowController : MonoBehaviour
{
    // Start is called before the first frame update

    Transform parentTransform;

    void Start()
    {
        parentTransform=transform.parent;
        if (parentTransform.name=="enemy01"){

        parentTransform.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("enemy01shadow");

        }
        
    }

    private void OnMouseDown() {
        
    }
}
