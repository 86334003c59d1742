// Does the host's part that Unity does: builds each scene's objects in code, sends Awake, Start,
// FixedUpdate and Update, sets the keys, reports trigger contacts and clicks the buttons.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Host;

// Host.Load throws unless Application.loadedLevelName already names the scene, so the first scene
// is set by hand here before anything loads it.
Application.LoadLevel("StartScreen");
Load("StartScreen");
StartButton startButton = Make("Untagged", 0, 0).AddComponent<StartButton>();
// Begin sends Awake and then Start to every object made since the last Load, in the order they
// were made.
Begin();
// The Load that follows throws unless this call leaves PlatformerScene1 as the loaded level name.
startButton.startGame();

Load("PlatformerScene1");
// At y 0.5 the ground check sits at y -0.2, inside the ground box that spans y -1 to 0.
PlayerMovement movement = MakePlayer(0.5f);
GameObject player = movement.gameObject;
Rigidbody2D body = movement.GetComponent<Rigidbody2D>();
// GetComponents returns components in the order they were added, so index 0 and index 1 are the
// first and second AudioSource that MakePlayer added.
AudioSource jumpSound = movement.GetComponents<AudioSource>()[0], noJumpSound = movement.GetComponents<AudioSource>()[1];
Make("Untagged", 0, 0).AddComponent<Main>();
GameObject item1 = Make("Collectable", 10, 1), item2 = Make("Collectable", 12, 1);
item1.AddComponent<CollectableScript>();
item2.AddComponent<CollectableScript>();
GameObject death = Make("Untagged", 0, -20);
death.AddComponent<DeathScript>().player = player;
GameObject doubleZone = Make("DoubleJump", 20, 5), noZone = Make("NoJump", -10, 0.5f);
doubleZone.AddComponent<SpriteRenderer>();
noZone.AddComponent<SpriteRenderer>();
Begin();

void Show(string step) => Console.WriteLine($"{step}: position ({player.transform.position.x}, {player.transform.position.y}), velocity ({body.velocity.x}, {body.velocity.y}), jump sound {jumpSound.isPlaying}, no-jump sound {noJumpSound.isPlaying}, zones {doubleZone.tag}/{noZone.tag}");

// The axis value stays set across frames until it is changed, so both of the next frames see it.
Input.axes["Horizontal"] = 1;
Frame();
Frame();
Show("Run right");
Input.axes["Horizontal"] = 0;
Frame();
// Space counts as pressed only during this frame, because Frame clears the pressed keys after
// Update.
Frame(true);
Show("Jump from the ground");
// The stub Rigidbody2D never moves the transform, so the player is placed on each zone by hand
// before the trigger is reported.
player.transform.position = death.transform.position;
Contact(player, death);
Show("Fell on the death zone, back at the start");
player.transform.position = doubleZone.transform.position;
Contact(player, doubleZone);
Frame(true);
Show("Jump in the air in the DoubleJump zone");
// The exit is reported before the player moves on, so the zone does not stay entered while the
// next one is tested.
Contact(player, doubleZone, "OnTriggerExit2D");
player.transform.position = noZone.transform.position;
Contact(player, noZone);
Frame(true);
Show("Space in the NoJump zone");
Contact(player, noZone, "OnTriggerExit2D");
// Calling the handler directly stands for clicking the UI button.
movement.swapButton();
Show("Swap button pressed");
Contact(player, item1);
Contact(player, item2);

// This throws unless touching both items loaded PlatformerScene2.
Load("PlatformerScene2");
GameObject player2 = Make("Player", 0, 0);
Make("Untagged", 0, 0).AddComponent<Main2>();
GameObject item3 = Make("Collectable", 5, 0), item4 = Make("Collectable", 8, 0);
item3.AddComponent<CollectableScript2>();
item4.AddComponent<CollectableScript2>();
Begin();
Contact(player2, item3);
Contact(player2, item4);

Load("GameOver");
PlayAgain playAgainButton = Make("Untagged", 0, 0).AddComponent<PlayAgain>();
Begin();
playAgainButton.playAgain();
// This only checks that playAgain left StartScreen as the loaded level name.
Load("StartScreen");

// What Unity does for a scene: its objects, their messages, the frames and the contacts.
public static class Host
{
    /// <summary>
    /// Holds the objects of the current scene that receive messages from Send. Load clears it,
    /// while Application.LoadLevel clears GameObject.scene, so both calls are needed to start a
    /// fresh scene.
    /// </summary>
    static readonly List<GameObject> objects = new List<GameObject>();

    public static GameObject Make(string tag, float x, float y)
    {
        GameObject g = new GameObject { tag = tag };
        g.transform.position = new Vector2(x, y);
        // Every object gets a 1 by 1 collider, so Contact always has a collider to hand over, and
        // Raycast can hit any object whose layer is in the mask.
        g.AddComponent<Collider2D>();
        objects.Add(g);
        return g;
    }

    // A player tagged Player above ground on layer 8 whose top is at y 0: standing when y is 0.5.
    public static PlayerMovement MakePlayer(float y)
    {
        // The ground is centred at y -0.5 with size 40 by 1, so its top is at y 0 and it spans x
        // -20 to 20.
        GameObject ground = Make("Untagged", 0, -0.5f);
        ground.layer = 8;
        ground.GetComponent<Collider2D>().size = new Vector2(40, 1);
        GameObject player = Make("Player", 0, y);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<AudioSource>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        // The ground check is a separate object 0.7 below the player and does not follow when the
        // player's position changes. At y 3 it sits at 2.3, above the ground.
        movement.groundCheck = Make("Untagged", 0, y - 0.7f).transform;
        movement.whatIsGround = 1 << 8;
        return movement;
    }

    public static void Send(string message)
    {
        // Sends to a copy of the list, so a handler that makes new objects does not break the
        // loop.
        foreach (GameObject g in objects.ToArray()) g.SendMessage(message);
    }

    public static void Begin()
    {
        Send("Awake");
        Send("Start");
    }

    public static void Load(string scene)
    {
        if (Application.loadedLevelName != scene) throw new Exception("expected " + scene + ", loaded " + Application.loadedLevelName);
        objects.Clear();
        Console.WriteLine("Scene: " + scene);
    }

    /// <summary>
    /// Each frame runs FixedUpdate on all objects before Update on all objects, once each.
    /// </summary>
    public static void Frame(bool space = false)
    {
        if (space) Input.keysDown.Add(KeyCode.Space);
        Send("FixedUpdate");
        Send("Update");
        Input.keysDown.Clear();
    }

    /// <summary>
    /// Each side receives the other side's collider, so a handler on a sees b's collider and a
    /// handler on b sees a's.
    /// </summary>
    public static void Contact(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
    {
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }
}
