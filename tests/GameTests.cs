using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one class, so the tests run one at a time.
public class GameTests
{
    /// <summary>
    /// Five frames pressing X and one idle frame, after which the Banana test expects the banana
    /// gone and the player at x 5.
    /// </summary>
    const string ToBanana = "X\nX\nX\nX\nX\n\n";

    /// <summary>
    /// Objects stay in Engine.objects after Main returns, so a test can call GameObject.Find on the
    /// final scene once Run is done.
    /// </summary>
    static string[] Run(string input)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    static string Lines(string line, int count) => string.Concat(Enumerable.Repeat(line + "\n", count));

    [Fact]
    public void Spell()
    {
        string[] lines = Run("X\nE\n");
        Assert.StartsWith("SampleScene player 1.00,0.50 camera 1.00,0.50 enemy -9.98 [E H I]", lines[0]);
        Assert.StartsWith("SampleScene player 0.00,0.50", lines[1]);
    }

    [Fact]
    public void Camera()
    {
        Assert.Contains("camera 1.00,0.50", Run("X\n")[0]);
        Assert.Equal(-10, GameObject.Find("Main Camera").transform.position.z);
    }

    [Fact]
    public void Restart()
    {
        Assert.Equal("SampleScene player 0.00,0.50 camera 0.00,0.50 enemy -9.98 [G T P] ", Run("X\n`\n\n")[2]);
    }

    [Fact]
    public void Banana()
    {
        Assert.EndsWith("player 5.00,0.50 camera 5.00,0.50 enemy -9.88 [GET THE PIPIS] 使用你学过的教程向右冲刺！", Run(ToBanana)[5]);
        GameObject player = GameObject.Find("Player");
        Assert.True(player.GetComponent<PlayerCtrl>().enabled);
        Assert.False(player.GetComponent<Spell>().enabled);
        Assert.Null(GameObject.Find("Banana"));
    }

    [Fact]
    public void Mouse()
    {
        string[] lines = Run(ToBanana + "0,0\n50,0\n\n0,0\n0,50\n" + Lines("", 60) + Lines("0,0 >", 14));
        Assert.All(lines[6..12], line => Assert.Contains("player 5.00,0.50", line));
        Assert.Contains("player 5.00,0.60", lines[12]);
        Assert.Contains("player 5.00,0.50", lines[70]);
        Assert.Contains("player 6.70,0.50", lines.Last());
        Assert.Equal(10, GameObject.Find("Player").GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void Enemy()
    {
        string[] lines = Run(Lines("", 451));
        Assert.DoesNotContain("hidden", lines[449]);
        Assert.EndsWith("player 0.00,0.50 hidden camera 0.00,0.50 enemy -0.98 [G T P] <color=red>按~(`)重新开始</color>", lines[450]);
        Assert.Null(GameObject.Find("Player").GetComponent<Collider2D>());
    }

    [Fact]
    public void Next()
    {
        Assert.Equal("NextScene", Run(ToBanana + Lines("0,0 >", 12) + Lines("", 70)).Last());
    }
}
