/*
 * On a Player-tagged trigger entry, adds one to Main's score, then destroys this collectable.
 */
using UnityEngine;

public class CollectableScript : MonoBehaviour
{
    
    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.tag=="Player"){
            Main.hello();
            Main.main.updateScore(1);
            Destroy(this.gameObject);
        }
    }
    
}
