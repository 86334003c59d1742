using UnityEngine;

public class Main2 : MonoBehaviour
{
    private int collectableCount;//keep track of score
    private int maxCollectables;//the total amount
    
    public static Main2 main;
    
    public static void hello(){
        print("hello world");
    }
    
    /// <summary>
    /// Same as Main, but its last level leads to the GameOver scene.
    /// </summary>
    void Awake(){
        hello();
        main = this;
        maxCollectables = GameObject.FindGameObjectsWithTag("Collectable").Length;//find all objects with the tag collectable
        Debug.Log("maxCollectables:" + maxCollectables);
    }
    
    public void updateScore(int value){//this is when the player grabs the things
        this.collectableCount += value;
        // Equality check; with value 1 per item this fires exactly when the last item is taken.
        if(collectableCount == maxCollectables){ //if all the max collectables have been collected 
            print("End Level!!!!");
            Application.LoadLevel("GameOver");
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
