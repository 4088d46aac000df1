/*
 * Each test rebuilds the Arena scene in its constructor. It then drives the scene through
 * Arena.Play lines and checks the printed state or reads scene objects directly. A frame lasts
 * 0.02 s, so 50 frames are one second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ArenaTests
{
    public ArenaTests()
    {
        SceneManager.builders["Arena"] = Arena.Build;
        SceneManager.LoadScene("Arena");
    }

    static playerController Player => GameObject.Find("Player").GetComponent<playerController>();
    static gameController Game => GameObject.Find("Arena").GetComponent<gameController>();
    static GameObject[] All(string name) => SceneManager.objects.Where(o => o.name == name).ToArray();

    [Fact]
    public void WalkTurnAndSnapBack()
    {
        Arena.Play("1 0 0 90 0");
        // After turning to angle 90, one second at Vertical 1 is expected to move the player from
        // x 550 to 551.
        Assert.StartsWith("player 551.00 550.00 angle 90 [running, True]", Arena.Play("50 0 1 0 0"));
        Player.transform.position = new Vector3(599, 1, 599);
        Assert.StartsWith("player 599.02 599.02", Arena.Play("1 -1 1 0 0"));
        Assert.StartsWith("player 550.00 550.00", Arena.Play("1 -1 -100 0 0"));
    }

    [Fact]
    public void PlantOnMyceliumOnly()
    {
        // Holding Jump is expected to stop the walk after a single frame, hence z 550.02, and to
        // plant one root.
        Assert.StartsWith("player 550.00 550.02 angle 0 [running, False] [shitting, True]", Arena.Play("50 0 1 0 1"));
        var root = All("Root").Single().transform;
        Assert.Equal(0.2, root.position.y, 3);
        Assert.Equal(1.98, root.localScale.x, 3);
        Arena.Play("500 0 0 0 1");
        Assert.InRange(root.localScale.x, 10, 10.02);
        Arena.Play("1 0 0 0 0");
        Assert.Contains("growths 2 ", Arena.Play("1 0 0 0 1"));
        // The point 580, 580 lies outside the mycelium, which spans 540 to 560, so pressing Jump
        // there is expected to add no root.
        Player.transform.position = new Vector3(580, 1, 580);
        Arena.Play("1 0 0 0 0");
        Assert.Contains("growths 2 ", Arena.Play("1 0 0 0 1"));
    }

    [Fact]
    public void GrowthsScore()
    {
        Arena.Play("51 0 0 0 1");
        float score = Game.score;
        Arena.Play("50 0 0 0 0");
        // Fifty more frames, one second, are expected to raise the score by pi over ten.
        Assert.Equal(score + Mathf.PI / 10, Game.score, 3);
        score = Game.score;
        Assert.Contains($"score {score} ", Arena.Play("1 0 0 0 0"));
    }

    [Fact]
    public void FiresSpawnFasterRiseAndSink()
    {
        // 500 frames are ten seconds, the starting frequency. So no fire exists after 499 frames,
        // and one exists after two more.
        Assert.EndsWith("fires", Arena.Play("499 0 0 0 0"));
        Arena.Play("2 0 0 0 0");
        var fire = All("Fire").Single();
        Assert.Equal(9.5, Game.frequency, 3);
        Arena.Play("1000 0 0 0 0");
        Assert.Equal(0, fire.transform.position.y, 1);
        Arena.Play("990 0 0 0 0");
        Assert.Equal(-19.8, fire.transform.position.y, 1);
        Arena.Play("20 0 0 0 0");
        Assert.DoesNotContain(fire, All("Fire"));
    }

    [Fact]
    public void FireKillsGrowthsAndPlayer()
    {
        // A frequency of 1000 seconds is 50000 frames, which keeps random fires out of the 1250
        // frames this test runs.
        Game.frequency = 1000;
        Arena.Play("50 0 0 0 1");
        Arena.Play("250 0 1 0 0");
        Object.Instantiate(Player.rootPrefab, new Vector3(520, 0.2f, 520), new Quaternion());
        Object.Instantiate(Game.firePrefab, new Vector3(520, 0, 520), new Quaternion());
        Arena.Play("300 0 0 0 0");
        Object.Instantiate(Game.firePrefab, new Vector3(550, 0, 556), new Quaternion());
        Assert.Matches("dead, False.* growths 1 ", Arena.Play("300 0 0 0 0"));
        string dead = Arena.Play("300 0 0 0 0");
        Assert.Matches("dead, True.* growths 0 ", dead);
        // Once the player is dead, movement, turning and Jump are expected to leave the printed
        // state before the fires unchanged.
        Assert.StartsWith(dead.Split("fires")[0], Arena.Play("50 1 1 90 1"));
    }

    [Fact]
    public void RestartReloadsArena()
    {
        Assert.EndsWith(")", Arena.Play("600 0 1 0 1"));
        // The r key is expected to reload the scene, so all values return to their start,
        // frequency included.
        Assert.StartsWith("player 550.00 550.00 angle 0 [running, False] [shitting, False] [dead, False] score 0 growths 0 fires", Arena.Play("2 0 0 0 0 r"));
        Assert.Equal(10, Game.frequency);
    }
}
