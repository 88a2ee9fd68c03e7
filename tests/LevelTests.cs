/*
 * Tests drive the static Level one frame at a time and assert on the state text that Frame
 * returns. xUnit builds a fresh instance for each test, so the constructor reloads the level and
 * runs one empty frame before every test. Run repeats an input line for the given number of frames
 * and returns only the last frame's text; a count below 1 still runs one frame.
 */
using Xunit;

public class LevelTests
{
    static string Run(string line, int frames = 1)
    {
        for (int i = 1; i < frames; i++)
            Level.Frame(line);
        return Level.Frame(line);
    }

    public LevelTests()
    {
        Level.Load();
        Run("");
    }

    [Fact]
    public void WalkFlipsOncePerTurn()
    {
        Assert.StartsWith("player (0.3, 0.5, 0.0) scale 1 ", Run("Horizontal=1", 3));
        Assert.Contains("scale -1 ", Run("Horizontal=-1", 2));
    }

    [Fact]
    public void JumpsOnlyFromTheGround()
    {
        Run("Jump");
        Run("");
        Assert.StartsWith("player (0.0, 1.1,", Run("Jump", 2));
        Assert.StartsWith("player (0.0, 0.5,", Run("", 150));
    }

    [Fact]
    public void JetpackSpendsFuelAndNeedsTwo()
    {
        // 94 of these frames fly the jetpack.
        Assert.StartsWith("player (0.0, 11.8, 0.0) scale 1 fuel 312 gauge 0.624 ", Run("Jump", 100));
        Level.script.fuel = 1;
        Assert.Contains("fuel 1 ", Run("Jump", 30));
    }

    [Fact]
    public void FuelBoxRefuelsAndJunkDoesNot()
    {
        Level.script.fuel = 100;
        // Walking left reaches the Junk box at x -3 without refuelling, then walking right crosses
        // to the FuelBox at x 3.
        Assert.Contains("fuel 100 ", Run("Horizontal=-1", 25));
        Assert.Contains("fuel 500 ", Run("Horizontal=1", 55));
    }

    [Fact]
    public void JunkIsCarriedAndLetGo()
    {
        // Pressed before reaching any junk, Pick Up leaves nothing held.
        Run("Pick Up");
        Assert.Null(Level.pickUp.junk);
        Run("Horizontal=-1", 25);
        Run("Pick Up");
        Assert.EndsWith("junk (-2.0, 2.0, 0.0)", Run("Horizontal=1", 10));
        Run("LetGo");
        Assert.False(Level.junk.rigidbody2D.fixedAngle);
        Assert.EndsWith("junk (-2.0, 0.5, 0.0)", Run("Horizontal=1", 50));
    }

    [Fact]
    public void ResetReloadsTheLevel()
    {
        Run("Horizontal=-1", 25);
        Run("Pick Up");
        Run("Jump", 20);
        // A held Reset reloads once.
        Assert.Equal("player (0.1, 0.5, 0.0) scale 1 fuel 500 gauge 1 junk (-3.0, 0.5, 0.0)", Run("Horizontal=1,Reset", 2));
    }
}
