/*
 * Each test starts a session through the Player helpers (Play, InLevel) and drives it with
 * Program.Line, one typed console line at a time, running 3 s of frames per line. It then checks
 * the active scene, the panels, the cube's position or colour, and the input counts. State lives
 * in static Host and Program fields, so each test relies on the fresh session its helper starts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Player;
using Object = UnityEngine.Object;

/// <summary>One short test for each job that a player reaches through the example.</summary>
public class JobTests
{
    /// <summary>
    /// Lists panels active in the hierarchy, in world order. A panel hidden with SetActive(false)
    /// is left out, but one faded to alpha 0 is still listed.
    /// </summary>
    static string[] Panels() => Object.FindObjectsOfType<CanvasGroup>().Select(g => g.gameObject.name).ToArray();

    [Fact]
    public void MenuNavigation()
    {
        Play("Play");
        Assert.Equal(new[] { "PlayMenu" }, Panels());
        Program.Line("Levels");
        Assert.Equal(new[] { "LevelsMenu" }, Panels());
        Program.Line("Back");
        Assert.Equal(new[] { "PlayMenu" }, Panels());
        Program.Line("Back");
        Assert.Equal(new[] { "Main" }, Panels());
    }

    [Fact]
    public void StartALevel()
    {
        InLevel();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        At(GameObject.FindGameObjectWithTag("Spawn").transform.position, Cube.transform);
        Assert.False(Manager.endScreen.activeSelf);
        Assert.Equal(0, Manager.GetInputCount());
    }

    [Fact]
    public void Exit()
    {
        // Console output is captured and the input is "Exit" then "Play". Main stops after Exit,
        // so the Play line is never read, and PlayMenu never appears in any printed screen.
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetIn(new StringReader("Exit\nPlay\n"));
        Program.Main();
        System.Console.SetOut(console);
        Assert.Contains("panel Main", output.ToString());
        Assert.DoesNotContain("PlayMenu", output.ToString());
    }

    [Fact]
    public void Move()
    {
        InLevel("forward(2);");
        // forward(2) from the spawn at the origin ends at (0,0,2). The sent text becomes the
        // placeholder, coloured Green, and the counts show one input in the level and one in
        // total.
        At(new Vector3(0, 0, 2), Cube.transform);
        Assert.Equal("forward(2);", Shown("Placeholder").text);
        Assert.Equal(Green, Shown("Placeholder").color);
        Assert.Equal((Color)new Color32(31, 154, 0, 255), Cube.GetComponent<Light>().color);
        Assert.Equal((1, 1), (Manager.GetInputCount(), Manager.GetTotalInput()));
    }

    [Fact]
    public void Jump()
    {
        InLevel("forward(2);", "jump(forward);");
        // From (0,0,2), jump(forward) lands on the block: its top at 0.5 plus half the cube's
        // height gives y 1, centred at z 3.
        At(new Vector3(0, 1, 3), Cube.transform);
    }

    [Fact]
    public void Colour()
    {
        InLevel("color(red);");
        // The named red is the byte colour (220,60,60), not Color.red. color(r,g,b) takes bytes
        // from 0 to 255.
        Assert.Equal((Color)new Color32(220, 60, 60, 255), Cube.GetComponent<CubeController>().cubeColor.color);
        Assert.Equal(Green, Shown("Placeholder").color);
        Program.Line("color(10,200,30);");
        Assert.Equal((Color)new Color32(10, 200, 30, 255), Cube.GetComponent<CubeController>().cubeColor.color);
    }

    [Fact]
    public void Disco()
    {
        InLevel("disco(on);");
        Material cube = Cube.GetComponent<CubeController>().cubeColor;
        Color first = cube.color;
        // The empty line only lets 3 s pass. With disco on the colour changes in that time, and
        // after disco(off) it holds.
        Program.Line("");
        Assert.NotEqual(Color.white, first);
        Assert.NotEqual(first, cube.color);
        Program.Line("disco(off);");
        Color stopped = cube.color;
        Program.Line("");
        Assert.Equal(stopped, cube.color);
    }

    [Fact]
    public void Restart()
    {
        InLevel("forward(2);", "restart();");
        At(new Vector3(0, 0, 0), Cube.transform);
        // restart() returns the cube to the spawn and resets the level count to 0, while the total
        // keeps the earlier forward(2).
        Assert.Equal((0, 1), (Manager.GetInputCount(), Manager.GetTotalInput()));
    }

    [Fact]
    public void CommandErrors()
    {
        // The unknown command fly(2) is not counted and leaves the placeholder showing the last
        // command that was accepted.
        InLevel("forward(1);", "fly(2);");
        Assert.Equal("forward(1);", Shown("Placeholder").text);
        Assert.Equal(1, Manager.GetInputCount());
        Program.Line("");
        Assert.Equal("Enter Transmission...", Shown("Placeholder").text);
    }

    [Fact]
    public void RecallAndSend()
    {
        // Tab recalls the last command into the field. Two left(1) moves take x from 0 to -2; then
        // right(1) and a recalled right(1) sent with the Send button bring it back to 0.
        InLevel("left(1);", "Tab");
        Assert.Equal("left(1);", GameObject.Find("Field").GetComponent<UnityEngine.UI.InputField>().text);
        Program.Line("");
        At(new Vector3(-2, 0, 0), Cube.transform);
        Program.Line("right(1);");
        Program.Line("Tab");
        Program.Line("Send");
        At(new Vector3(0, 0, 0), Cube.transform);
    }

    [Fact]
    public void DropToALowerFloor()
    {
        InLevel("right(3);");
        // right(3) ends over the step at x 3, inside its span of 2.5 to 4.5. The cube rests on its
        // top at -1.5, so its centre is at y -1.
        At(new Vector3(3, -1, 0), Cube.transform);
    }

    [Fact]
    public void DeathAndRespawn()
    {
        InLevel();
        GameObject first = Cube;
        // Moving left 5 goes past the floor's edge at x -2.5, where no step lies. The cube falls
        // into DeathFall, and a new cube appears at the spawn.
        Program.Line("left(5);");
        Assert.NotSame(first, Cube);
        At(new Vector3(0, 0, 0), Cube.transform);
    }

    [Fact]
    public void Finish()
    {
        InLevel(ToFinish);
        Assert.False(Manager.playerInput.activeSelf);
        Assert.True(Manager.endScreen.activeSelf);
        Assert.Equal("4", Shown("Count").text);
    }

    [Fact]
    public void NextLevel()
    {
        InLevel(ToFinish.Append("Next").ToArray());
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        foreach (string line in ToFinish.Append("Next")) Program.Line(line);
        Assert.Equal("End", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BackToMenu()
    {
        InLevel(ToFinish.Append("Menu").ToArray());
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        foreach (string line in new[] { "Play", "Levels", "Level2" }) Program.Line(line);
        // Menu's builder makes a new GameManager on every visit, so a single one here means no
        // earlier one is left alongside it.
        Assert.Single(Object.FindObjectsOfType<GameManager>());
        Assert.Single(Object.FindObjectsOfType<CubeController>());
    }

    [Fact]
    public void Pause()
    {
        InLevel("Escape");
        Assert.False(Manager.playerInput.activeSelf);
        Assert.Equal(1, Manager.pauseMenu.GetComponent<CanvasGroup>().alpha);
        Program.Line("Escape");
        Assert.True(Manager.playerInput.activeSelf);
        Assert.Equal(0, Manager.pauseMenu.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void Camera()
    {
        InLevel("forward(2);");
        Transform camera = Object.FindObjectsOfType<CameraController>().Single().transform;
        At(new Vector3(-8.5f, 10, -6.5f), camera);
        // == is used because the Quaternion operator allows for rounding. Assert.Equal would fall
        // back to an exact field-by-field struct comparison.
        Assert.True(camera.rotation == Quaternion.Euler(45, 45, 0));
        Program.Line(",");
        At(new Vector3(-8.5f, 10, 10.5f), camera);
        Assert.True(camera.rotation == Quaternion.Euler(45, 135, 0));
        Program.Line(".");
        At(new Vector3(-8.5f, 10, -6.5f), camera);
    }

    [Fact]
    public void Hint()
    {
        InLevel();
        CanvasGroup hint = GameObject.Find("Hint").GetComponent<CanvasGroup>();
        Assert.Equal(1, hint.alpha);
        Program.Line("Close");
        Assert.Equal(0, hint.alpha);
    }

    [Fact]
    public void TotalCount()
    {
        // The total counts forward(2) but not restart(), as Restart shows, plus the four ToFinish
        // commands: 1 + 4 = 5.
        Play(new[] { "Play", "Levels", "Level2", "forward(2);", "restart();" }.Concat(ToFinish).Append("Next").ToArray());
        Assert.Equal("End", SceneManager.GetActiveScene().name);
        Assert.Equal("5", Shown("Total").text);
    }
}
