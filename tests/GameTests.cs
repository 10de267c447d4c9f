/*
 * Drives the game through Program.Step the way the host does, then checks the printed scene lines
 * and the objects left in the shared static scene. Play restarts at the menu through
 * Program.Start, sends NewGame and then its own lines, and returns the last output; later Step
 * calls continue the same level. The expected positions follow from the stub's 0.02-second frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("enemy");
    static Animator Ship => GameObject.Find("Xwing_0").GetComponent<Animator>();
    static int Count(string name) => GameObject.scene.Count(o => o.name == name);

    // Starts a level and returns what the last line printed.
    static string Play(params string[] lines)
    {
        Program.Start();
        return lines.Prepend("NewGame").Select(Program.Step).ToList().Last();
    }

    static void DropRedShot(float y) =>
        MonoBehaviour.Instantiate(Enemies[0].GetComponent<EnemyShoot>().redblast, new Vector3(0, y), Quaternion.identity);

    [Fact]
    public void NewGameLoadsTheLevel() =>
        Assert.Equal("Level score 0: Score (0, 0), Xwing_0 (0, -3), enemy (-4, 4), enemy (0, 4), enemy (4, 4)", Play());

    [Fact]
    public void ExitEndsTheProgram()
    {
        Console.SetIn(new StringReader("Exit\nNewGame\n"));
        Program.Main();
        Assert.NotNull(GameObject.Find("Meny"));
    }

    [Fact]
    public void ArrowsMoveTheShipInsideItsBounds()
    {
        // 25 frames move the ship 2 units on each axis, which is 0.08 a frame.
        Assert.Contains("Xwing_0 (2, -1)", Play("25 RightArrow UpArrow"));
        Assert.Equal("rotation", Ship.playing);
        // With the enemies gone no red shots fall, and 400 frames at 0.08 cover 32 units, so the
        // ship ends at its bounds.
        Array.ForEach(Enemies, MonoBehaviour.Destroy);
        Assert.Contains("Xwing_0 (-7.04, -4.04)", Program.Step("400 LeftArrow DownArrow"));
        Assert.Contains("Xwing_0 (5.52, 6.04)", Program.Step("400 RightArrow UpArrow"));
    }

    [Fact]
    public void SpaceFiresOneShotAPress()
    {
        Assert.EndsWith("blue_blast(Clone) (0, -2.2)", Play("5 Space"));
        // A frame without Space lets the next line's Space count as a new press.
        Program.Step("1");
        Program.Step("Space");
        Assert.Equal(2, Count("blue_blast(Clone)"));
        // The regex rejects any b, so no blue_blast clone is left after 60 frames.
        Assert.Matches("^Level [^b]*$", Program.Step("60"));
    }

    [Fact]
    public void EscapeLoadsTheMenu() => Assert.Equal("Meny score -: Meny (0, 0)", Play("Escape"));

    [Fact]
    public void EnemiesSweepBetweenTheirBounds()
    {
        // The enemy from x = 4 reaches 4 + 16 × 0.1 = 5.6, and the next frame steps back by 0.1,
        // so the sweep has turned.
        Assert.Contains("enemy (5.6, 4)", Play("16"));
        Assert.Contains("enemy (5.5, 4)", Program.Step("1"));
        Assert.Contains("enemy (-7.1, 4)", Program.Step("126"));
        Assert.Contains("enemy (-6.9, 4)", Program.Step("3"));
    }

    [Fact]
    public void EnemiesDropARedShotEvery101Frames()
    {
        Assert.DoesNotContain("db", Play("100"));
        Assert.Contains("db(Clone) (5.1, 3)", Program.Step("11"));
        // By frame 226 the first three have left the view.
        Program.Step("115");
        Assert.Equal(3, Count("db(Clone)"));
    }

    [Fact]
    public void BlueShotRemovesAnEnemyAndScores()
    {
        Assert.StartsWith("Level score 1", Play("Space", "45"));
        Assert.Equal(2, Enemies.Length);
    }

    [Fact]
    public void BlueShotThatTouchesARedShotIsRemoved()
    {
        Play();
        DropRedShot(-1);
        // db is the only b the regex allows, so the red shot survives, the blue shot is gone and
        // nothing has scored.
        Assert.Matches("^Level score 0[^b]*db[^b]*$", Program.Step("5 Space"));
    }

    [Fact]
    public void MenuLoadsWhenAShotFliesWithNoEnemyLeft()
    {
        Play();
        Array.ForEach(Enemies, MonoBehaviour.Destroy);
        Assert.StartsWith("Level", Program.Step("5"));
        Program.Step("Space");
        Assert.StartsWith("Meny", Program.Step("1"));
    }

    [Fact]
    public void RedShotExplodesTheShip()
    {
        Play();
        DropRedShot(-2);
        // A bare frame moves the shot from -2 to -2.1, within 1 of the ship at -3, and leaves out
        // the explosion check that Step adds.
        Engine.Frame(new());
        Assert.Equal(0, Count("db(Clone)"));
        Assert.True(Ship.flags["die"]);
        Assert.Equal("explosion", Ship.playing);
        Assert.StartsWith("Meny", Program.Step("1"));
    }
}
