/*
 * Runs the print app with button1 clicked twice and checks that each click prints exactly one
 * page, page 1, showing image1.
 */
using System.Linq;
using Xunit;

public class PrintTests
{
    [Fact]
    public void EachClickPrintsOnePageOfTheImage()
    {
        var lines = StandIn.Run(typeof(_03_Print.App), "click button1\nclick button1\n");

        Assert.Contains("Button button1 印刷", lines);
        var page = "printed page 1 of \"Print Image Demo\": Image image1 image.png";
        Assert.Equal(new[] { page, page }, lines.Where(line => line.StartsWith("printed")));
    }
}
