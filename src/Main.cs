using UnityEngine;

public class Main : MonoBehaviour
{
    private int collectableCount;//keep track of score
    private int maxCollectables;//the total amount
    
    public static Main main;
    
    public static void hello(){
        print("hello world");
    }
    
    /// <summary>
    /// Done in Awake so main is set before any collectable can call updateScore.
    /// </summary>
    void Awake(){
        hello();
        main = this;
        // Counts only objects active at load; none tagged means zero, and the level only ends if
        // the count later equals zero again.
        maxCollectables = GameObject.FindGameObjectsWithTag("Collectable").Length;//find all objects with the tag collectable
        Debug.Log("maxCollectables:" + maxCollectables);
    }
    
    public void updateScore(int value){//this is when the player grabs the things
        this.collectableCount += value;
        // Uses equality, so scoring more than one per item could skip past the total.
        if(collectableCount == maxCollectables){ //if all the max collectables have been collected 
            print("End Level!!!!");
            Application.LoadLevel("PlatformerScene2");
        }
    }
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
    
    }
}
