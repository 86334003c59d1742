/*
 * Runs xUnit checks on the game scripts, each test building its own small scene with the Host
 * helpers and driving it with Begin, Frame and Contact. Host's object list, the engine's scene
 * list, Input and Application are all static, so the constructor resets them before every test and
 * parallel runs are disabled so tests cannot share that state.
 */
using UnityEngine;
using Xunit;
using static Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        // LoadLevel empties GameObject.scene and Load then empties the Host list. The pressed keys
        // need no reset because Frame always clears them.
        Application.LoadLevel("Test");
        Load("Test");
        Input.axes.Clear();
    }

    static float VelocityY(PlayerMovement p) => p.GetComponent<Rigidbody2D>().velocity.y;
    static AudioSource Sound(PlayerMovement p, int index) => p.GetComponents<AudioSource>()[index];

    [Fact]
    public void StartScreenLoadsFirstLevel()
    {
        Make("Untagged", 0, 0).AddComponent<StartButton>().startGame();
        Assert.Equal("PlatformerScene1", Application.loadedLevelName);
    }

    [Fact]
    public void RunSetsVelocityAndAnimation()
    {
        PlayerMovement p = MakePlayer(0.5f);
        Begin();
        Input.axes["Horizontal"] = 1;
        Frame();
        Frame();
        Assert.Equal(5, p.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(5, p.GetComponent<Animator>().GetFloat("speed"));
    }

    [Fact]
    public void JumpOnlyFromGround()
    {
        PlayerMovement p = MakePlayer(0.5f);
        // This player's ground check is at y 2.3, above the ground top at 0, while the first
        // player's is at -0.2. MakePlayer builds a second ground in the same place.
        PlayerMovement flying = MakePlayer(3);
        Begin();
        Frame(true);
        // The third argument is a precision of 3 decimal places, which absorbs float rounding from
        // the 0.02 step in AddForce.
        Assert.Equal(14, VelocityY(p), 3);
        Assert.True(Sound(p, 0).isPlaying);
        // The flying player's vertical velocity stays at exactly 0 because the stub applies no
        // gravity.
        Assert.Equal(0, VelocityY(flying));
        Assert.False(Sound(flying, 0).isPlaying);
    }

    [Fact]
    public void DoubleJumpOnlyInsideZone()
    {
        PlayerMovement p = MakePlayer(3);
        // The zone sits at the airborne player's height, y 3, where a normal jump would fail.
        GameObject zone = Make("DoubleJump", 0, 3);
        Begin();
        Contact(p.gameObject, zone);
        Frame(true);
        Assert.Equal(14, VelocityY(p), 3);
        Contact(p.gameObject, zone, "OnTriggerExit2D");
        Frame(true);
        Assert.Equal(14, VelocityY(p), 3);
    }

    [Fact]
    public void NoJumpZoneBlocksJumpAndPlaysSound()
    {
        PlayerMovement p = MakePlayer(0.5f);
        GameObject zone = Make("NoJump", 0, 0.5f);
        Begin();
        Contact(p.gameObject, zone);
        Frame(true);
        Assert.False(p.isGrounded);
        Assert.Equal(0, VelocityY(p));
        Assert.False(Sound(p, 0).isPlaying);
        Assert.True(Sound(p, 1).isPlaying);
    }

    [Fact]
    public void SwapButtonSwapsZonesBothWays()
    {
        PlayerMovement p = MakePlayer(0.5f);
        GameObject noJump = Make("NoJump", 5, 0);
        GameObject doubleJump = Make("DoubleJump", 10, 0);
        noJump.AddComponent<SpriteRenderer>();
        doubleJump.AddComponent<SpriteRenderer>();
        Begin();
        Contact(p.gameObject, noJump);
        p.swapButton();
        Contact(p.gameObject, noJump, "OnTriggerExit2D");
        Frame(true);
        Assert.Equal(14, VelocityY(p), 3);
        Assert.Equal("DoubleJump", noJump.tag);
        // The Color32 bytes are turned into a Color by dividing each by 255, and the struct
        // compares equal field by field.
        Assert.Equal((Color)new Color32(27, 206, 110, 100), noJump.GetComponent<SpriteRenderer>().color);
        Assert.Equal("NoJump", doubleJump.tag);
        Assert.Equal((Color)new Color32(208, 12, 12, 100), doubleJump.GetComponent<SpriteRenderer>().color);
        p.swapButton();
        Assert.Equal("NoJump", noJump.tag);
        Assert.Equal("DoubleJump", doubleJump.tag);
    }

    [Fact]
    public void DeathZoneReturnsToStart()
    {
        PlayerMovement p = MakePlayer(0.5f);
        GameObject death = Make("Untagged", 0, -20);
        death.AddComponent<DeathScript>().player = p.gameObject;
        Begin();
        // The position and velocity are set to nonzero values so that the reset to (0, 0.5) and
        // zero velocity can be seen.
        p.transform.position = new Vector2(7, -20);
        p.GetComponent<Rigidbody2D>().velocity = new Vector2(5, -9);
        Contact(p.gameObject, death);
        Assert.Equal(new Vector2(0, 0.5f), p.transform.position);
        Assert.Equal(Vector2.zero, p.GetComponent<Rigidbody2D>().velocity);
    }

    /// <summary>
    /// Shared by both levels: a contact from an object not tagged Player must leave both items, and
    /// the level changes only after the second item is touched.
    /// </summary>
    void CollectBoth<TMain, TItem>(string next) where TMain : Component, new() where TItem : Component, new()
    {
        Make("Untagged", 0, 0).AddComponent<TMain>();
        GameObject player = Make("Player", 0, 0);
        GameObject other = Make("Untagged", 0, 0);
        GameObject first = Make("Collectable", 1, 0), second = Make("Collectable", 2, 0);
        first.AddComponent<TItem>();
        second.AddComponent<TItem>();
        Begin();
        Contact(other, first);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Collectable").Length);
        Contact(player, first);
        // This passes only because Destroy in the stub removes the item from the scene
        // immediately.
        Assert.Single(GameObject.FindGameObjectsWithTag("Collectable"));
        Assert.Equal("Test", Application.loadedLevelName);
        Contact(player, second);
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Fact]
    public void LevelOneEndsWhenAllItemsCollected() => CollectBoth<Main, CollectableScript>("PlatformerScene2");

    [Fact]
    public void LevelTwoEndsWhenAllItemsCollected() => CollectBoth<Main2, CollectableScript2>("GameOver");

    [Fact]
    public void GameOverPlaysAgain()
    {
        Make("Untagged", 0, 0).AddComponent<PlayAgain>().playAgain();
        Assert.Equal("StartScreen", Application.loadedLevelName);
    }
}
