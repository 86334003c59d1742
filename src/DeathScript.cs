using UnityEngine;

public class DeathScript : MonoBehaviour
{
    public GameObject player; //the player whose start position is remembered
    private Vector2 origPlayerPos;//the player's origina position

    /// <summary>
    /// The position is read once at Start, so moving the player in the editor after that has no
    /// effect.
    /// </summary>
    void Start()
    {
        origPlayerPos = player.transform.position; //at the very begining call the place where you start playing origPlayerPos
    }
    /// <summary>
    /// Any collider that enters is teleported; it must have a Rigidbody2D or the velocity reset
    /// fails.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)//if you collide with the objecct
    {
        collider.gameObject.transform.position = origPlayerPos;//the player goes back to origianl position
        collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;//take away the velocity/momentum(see the rigidbody in the world space)
    }
}
