using UnityEngine;

public class StartButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The PlatformerScene1 scene must be in the build settings for this to load.
    /// </summary>
    public void startGame(){
        Application.LoadLevel("PlatformerScene1");//this is how u load the first scene
    }
}
