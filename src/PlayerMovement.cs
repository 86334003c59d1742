using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private float xMove;// the horizontal speed from the input
    public float xSpeed=5f;//speed
    private Rigidbody2D rb; //the object my gameplay
    public bool isGrounded; //checks if your touch the ground
    public Transform groundCheck;// the orignal position becomes grouncheck object
    public LayerMask whatIsGround;//the layers that count as ground
    private bool doubleJump;
    private bool noJump;
    public static PlayerMovement main;//this is if you want the main to control the movement of another scripts
    public AudioSource noise1;
    public AudioSource noise2;
    public GameObject[] noJumpTrigger;
    public GameObject[] doubleJumpTrigger;
    public bool isButtonPressedAlready;
   private Animator anim;
    // Start is called before the first frame update
    void Start()//right now the objects exist
    {
        rb = GetComponent<Rigidbody2D>();//look at the gameObject(player) find the rigidbody2D component
        anim = GetComponent<Animator>();//gets the components so get the animator for the animation
        // Needs at least two AudioSource components on the player; index 0 is the jump sound,
        // index 1 the no jump sound.
        AudioSource[] components = GetComponents<AudioSource>();//can get components because of the way how its set on the object, it'll show both audio sources and will be organized by 0 and 1
        // Zones are found once here; swapButton refreshes both lists after retagging.
        doubleJumpTrigger = GameObject.FindGameObjectsWithTag("DoubleJump");//all the game objects that have the tag doublejump will be in the doubleJumpTrigger
        noJumpTrigger = GameObject.FindGameObjectsWithTag("NoJump");
        noise1 = components[0];//the noise1 will becomes jump noise
        noise2 = components[1];//noise2 will become no jump noise
    }
    // Update is called once per frame
    void Update()
    {  
        // Set every frame, so main is only available after the first Update.
        main = this;//can reference above some of public static main// also makes main become this class
        checkInput();//calls the method to check buttonpressess
        checkJump();//calls the method to check when you jumo
        nojumpSFX();//the noise when you press space on a no jump area
    }
    /// <summary>
    /// Ground check and velocity run on the physics step, while input is read in Update.
    /// </summary>
    void FixedUpdate(){
        checkGround();//checks if the player is grounded or not, it has to be fixed so it's in here
        movePlayer();//this will control where he moves
    }
    /// <summary>
    /// The flags follow the tag at the moment of entry; swapButton swaps them with the tags.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D obj){//when these two objects touch/trigger
        if(obj.gameObject.tag == "DoubleJump"){//trying to get the other tag
            doubleJump = true;//now you can double jump
        }
        if(obj.gameObject.tag == "NoJump"){//when the other object is touching a tag named nojump
            noJump = true;//it will print out the noise of you pressing jump when is on those objects
        }
    }
    /// <summary>
    /// Exit compares the current tag, which matches the flags that swapButton swapped.
    /// </summary>
    public void OnTriggerExit2D(Collider2D obj){
        if(obj.gameObject.tag == "NoJump"){//when the object leaves the game object's hitbox
            noJump = false;//you can jump again as useual
        }
        if(obj.gameObject.tag == "DoubleJump"){//when the object leaves the game object's hitbox
            doubleJump = false;//no more double jump
        }
    }
    /// <summary>
    /// No jump zones are retagged first and double jump zones second from the lists found earlier,
    /// so a zone is never flipped twice in one press.
    /// </summary>
    public void swapButton(){
         Debug.Log("Itworks!");
        
        foreach(GameObject objects in noJumpTrigger){//for every object in the nojumptrigger 
            Debug.Log("changing that tag!");
                // Alpha 100 of 255 keeps the zone partly see-through.
                objects.GetComponent<SpriteRenderer>().color = new Color32(27, 206, 110, 100);// you have to use this line which apparently is the same as spriteRenderer.color = new Color32(R, G, B, A)
            
         objects.tag="DoubleJump";
         noJumpTrigger = null;
         
        }
foreach(GameObject objects in doubleJumpTrigger){//for every object in the doublejumptrigger 
    Debug.Log("changing that tag!");
    objects.tag="NoJump";
     objects.GetComponent<SpriteRenderer>().color = new Color32(208, 12, 12, 100);// you have to use this line which apparently is the same as spriteRenderer.color = new Color32(R, G, B, A)
    doubleJumpTrigger = null;
}
  (noJump, doubleJump) = (doubleJump, noJump);//the zone you stand in changed its tag, so its flag changes too
  // Lists are found again so the next press swaps the zones back.
  doubleJumpTrigger = GameObject.FindGameObjectsWithTag("DoubleJump");
  noJumpTrigger = GameObject.FindGameObjectsWithTag("NoJump");
}
    public void checkGround(){
        Vector2 lineEnd;
        lineEnd = new Vector2(groundCheck.position.x, groundCheck.position.y);//basically making it a 2d line
        Debug.DrawLine(transform.position, lineEnd, Color.green, 1f);//this draw the line
        // A 0.7 unit ray down from the player's centre; the drawn line to groundCheck is only for
        // debugging and is not used in the test.
        RaycastHit2D groundHit = Physics2D.Raycast(transform.position, -Vector2.up, 0.7f, whatIsGround);//-vector.up means that the raycast is going in the down direction 
        //when you initializing the layer masks which are in the unity you can actually use them
        if(groundHit.collider == null || noJump){//if the raycast is not hitting the ground or you are on a no jump area
            this.isGrounded = false;//then it's not grounded
        } else {
            this.isGrounded = true;//else it is grounded
        }
    }
    void nojumpSFX(){//basically the noise when you press space on a no jump area
       if(noJump==true && Input.GetKeyDown(KeyCode.Space) == true){//if you happen to be on a no jump area and is pressing space
           noise2.Play();//hearing that noise2 being played
       }
    }
    void movePlayer(){//in physics
        // Input replaces the horizontal velocity each physics step, so sideways pushes do not
        // last.
        rb.velocity = new Vector2(xMove , rb.velocity.y);//the x velocity comes from the input and the y velocity stays as it is
    }
    void checkInput(){ 
         // GetAxis gives -1 to 1, so with xSpeed 5 the speed ranges from -5 to 5.
         xMove = Input.GetAxis("Horizontal") * xSpeed;//this is how the input for moving arrow keys work, it's metal that they have a way whats left and whats right
         anim.SetFloat("speed",Mathf.Abs(xMove));//this is where it makes the character be able to run how the arrows setting its speed
         anim.SetFloat("ySpeed",rb.velocity.y);//this is where the character falling correspond
    }
    void checkJump(){//just checking the jump
        // Input is read in Update, since GetKeyDown is only true for the one frame the key goes
        // down.
        if(isGrounded && Input.GetKeyDown(KeyCode.Space)){//if youre grounded and youre pressing space
            rb.AddForce(new Vector2(0,700));//then pretty much move up 
            noise1.Play();//the noise for jump gets played
        } else if(doubleJump && Input.GetKeyDown(KeyCode.Space)){ //double jumps in the air! if you set off the trigger doublejump to true
        rb.AddForce(new Vector2(0,700));//you can still move up
        noise1.Play();//noise1 is still played
        }
    }
    
}
