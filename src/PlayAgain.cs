using UnityEngine;

public class PlayAgain : MonoBehaviour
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
    /// The StartScreen scene must be in the build settings for this to load.
    /// </summary>
    public void playAgain(){
    Application.LoadLevel("StartScreen");
}
}
