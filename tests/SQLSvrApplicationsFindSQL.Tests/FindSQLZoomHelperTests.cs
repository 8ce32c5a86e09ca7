using Xunit;
using ZenmeMex.SQLSvr.Applications.FindSQL;

/// <summary>The summary chart's zoom buttons (levels: the collected count, then 100, 50 and 10 below it).</summary>
public class FindSQLZoomHelperTests
{
    [Fact]
    public void Zoom_stays_in_the_levels_for_a_typed_range_and_after_fewer_statements()
    {
        int lNumber;
        // A range of 37 typed in the chart's options is no zoom level: zooming in goes to the first level, all 100.
        var lZoom = new FindSQLZoomHelper();
        lZoom.Initialize(100, 37);
        Assert.False(lZoom.TryZoomIn(out lNumber));
        Assert.Equal(100, lNumber);
        // Zoomed out to the top 10 of 100, then a reload with 20 statements (levels 20 and 10): still the top 10.
        lZoom.Initialize(100, 10);
        lZoom.Reset(20, -1);
        Assert.False(lZoom.TryZoomOut(out lNumber));
        Assert.Equal(10, lNumber);
    }
}
