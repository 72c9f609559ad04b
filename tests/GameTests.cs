// A test a job and the rules it rests on, through the example host.
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class GameTests
{
    readonly player p;

    /// <summary>
    /// Static state is shared between tests, and the pause tests leave timeScale at 0, so each test
    /// resets it before loading.
    /// </summary>
    public GameTests()
    {
        Time.timeScale = 1f;
        Load("Game");
        p = Player;
        // spawns by the second frame; the third moves them
        Frame("");
        Frame("");
        Frame("");
    }

    [Fact]
    public void Play()
    {
        Load("Main Menu");
        Frame("play");
        Assert.Equal("Game", scene);
    }

    [Fact]
    public void Quit()
    {
        Load("Main Menu");
        Frame("quit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void Jump()
    {
        Frame("space");
        // The first press works before any ground contact. After that, a press does nothing until
        // a "Player ground" contact.
        Assert.Equal(7f, p.rb.velocity.y);
        p.rb.velocity = default;
        Frame("space");
        Assert.Equal(0f, p.rb.velocity.y);
        Frame("Player ground");
        Frame("space");
        Assert.Equal(7f, p.rb.velocity.y);
    }

    [Fact]
    public void ObstacleHit()
    {
        Frame("Player side");
        // One hit takes health from 3 to 2, so heart 1 stays full and heart 2 turns empty.
        Assert.Equal((p.FullHeart, p.EmptyHeart), (p.hearts[1].sprite, p.hearts[2].sprite));
        p.numOfHearts = 1;
        Frame("");
        // With health 2 and one heart allowed, health drops to 1 and heart 1 is hidden.
        Assert.Equal((1, false), (p.health, p.hearts[1].enabled));
    }

    [Fact]
    public void TreatAndUnhandledTags()
    {
        var treat = Find("treat");
        var y = treat.transform.position.y;
        Frame("Player Untagged");
        Frame("treat Untagged");
        // Contacts with untagged objects change neither health, score, nor the treat's height.
        Assert.Equal((3, "0", y), (p.health, p.scoreText.text, treat.transform.position.y));
        Frame("Player treat");
        // One treat adds 10 to both score texts and destroys the treat.
        Assert.Equal(("10", "10", true), (p.scoreText.text, p.scoreText2.text, treat.destroyed));
    }

    [Fact]
    public void Death()
    {
        Frame("Player side");
        Frame("Player side");
        Frame("Player side");
        // Three hits use up all 3 hearts.
        Assert.Equal((true, false, true), (p.DeathMenu.activeSelf, p.heartsUI.activeSelf, p.gameObject.destroyed));
    }

    [Fact]
    public void PauseAndResume()
    {
        Frame("pause");
        Assert.Equal((true, false, 0f), (Menu.PauseMenu.activeSelf, p.heartsUI.activeSelf, Time.timeScale));
        Frame("resume");
        Assert.Equal((false, true, 1f), (Menu.PauseMenu.activeSelf, p.heartsUI.activeSelf, Time.timeScale));
    }

    [Theory]
    [InlineData("restart", "Game")]
    [InlineData("menu", "Main Menu")]
    public void RestartAndQuit(string button, string name)
    {
        Frame("pause");
        Frame(button);
        // Load cleared the live list, so the old player is gone, and leaving the pause restores
        // timeScale to 1.
        Assert.Equal((name, 1f, false), (scene, Time.timeScale, GameObject.live.Contains(p.gameObject)));
    }

    [Theory]
    [InlineData("side", -2.75f, -2.75f)]
    [InlineData("treat", -2.5f, 2f)]
    public void SpawnsAndMovesLeftUntilOffscreen(string tag, float low, float high)
    {
        var o = Find(tag);
        // These are the spawned copies, not the prefabs, which Find never sees.
        Assert.Equal(10f, o.transform.position.x);
        Assert.InRange(o.transform.position.y, low, high);
        Assert.Equal(-3f, o.components.OfType<Rigidbody2D>().Single().velocity.x);
        Frame("offscreen " + tag);
        Assert.True(o.destroyed);
    }

    [Theory]
    [InlineData("ground")]
    [InlineData("side")]
    public void TreatMovesToANewHeight(string tag)
    {
        var treat = Find("treat").transform;
        // y 5 lies outside the spawn range, so landing back inside it shows that the contact moved
        // the treat.
        treat.position = new Vector3(10f, 5f, 0f);
        Frame("treat " + tag);
        Assert.Equal(10f, treat.position.x);
        Assert.InRange(treat.position.y, -2.5f, 2f);
    }
}
