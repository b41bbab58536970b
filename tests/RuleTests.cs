using UnityEngine;
using Xunit;
using static Player;

/// <summary>The rules and error paths that the jobs rest on, each path once.</summary>
public class CommandRules
{
    // A missing ";", non-numeric steps, a jump direction or disco argument outside those accepted,
    // an unknown colour name: red, counted nowhere, and the cube neither moves nor changes colour.
    [Theory]
    [InlineData("forward(2)")]
    [InlineData("forward(x);")]
    [InlineData("jump(up);")]
    [InlineData("disco(maybe);")]
    [InlineData("color(pink);")]
    public void RejectedCommandFlashesRedAndCountsNothing(string line)
    {
        InLevel(line);
        Assert.Equal(line, Shown("Placeholder").text);
        Assert.Equal(Red, Shown("Placeholder").color);
        Assert.Equal((Color)new Color32(154, 0, 0, 255), Cube.GetComponent<Light>().color);
        Assert.Equal((0, 0), (Manager.GetInputCount(), Manager.GetTotalInput()));
        At(new Vector3(0, 0, 0), Cube.transform);
        Assert.Equal(Color.white, Cube.GetComponent<CubeController>().cubeColor.color);
    }

    [Fact]
    public void RgbValueOutsideTheRangeLeavesTheColour()
    {
        InLevel("color(10,256,30);");
        Assert.Equal(Color.white, Cube.GetComponent<CubeController>().cubeColor.color);
    }
}

public class MovementRules
{
    [Fact]
    public void WallCloserThanTheStepsStopsTheCubeInFrontOfIt()
    {
        InLevel("forward(5);");
        At(new Vector3(0, 0, 2), Cube.transform);
    }
}
