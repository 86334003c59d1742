/*
 * On a Player-tagged trigger entry, adds one to Main2's score, then destroys this collectable.
 */
using UnityEngine;

public class CollectableScript2 : MonoBehaviour
{
    
    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.tag=="Player"){
            Main2.hello();
            Main2.main.updateScore(1);
            Destroy(this.gameObject);
        }
    }
    
}
