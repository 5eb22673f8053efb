/*
 * Tests the AxHost wrapper of the spreadsheet control without creating the ActiveX control. Events
 * are raised by calling the event multicaster's sink methods directly, and each handler's changes
 * to its event arguments come back in the caller's by-ref variables. Without a created control,
 * property getters, property setters and methods all throw.
 */
using System.Windows.Forms;
using AxRalraNoADO;
using Xunit;

public class AxralraNoTests
{
    [Fact]
    public void ControlEventsReachHandlersThroughTheMulticasterAndWriteBackByRefArguments()
    {
        using (var ax = new AxralraNo())
        {
            // The multicaster is the sink the control would call; the test calls it directly, and
            // the handlers get the wrapper as sender.
            var sink = new AxralraNoEventMulticaster(ax);
            string log = "";
            // an event declared in AxralraNo.Methods.cs (the others are declared in AxralraNo.Wrapper.cs)
            ax.LeaveCell += (s, e) => { Assert.Same(ax, s); log += $"leave {e.col},{e.row}->{e.newCol},{e.newRow};"; e.cancel = true; };
            // plain events: by-ref object, string and int arguments
            ax.SheetChanging += (s, e) => { log += $"sheet {e.oldSheet}->{e.newSheet};"; e.cancel = "no"; };
            ax.BeforeScrollTip += (s, e) => { log += $"tip {e.isVertical},{e.index},{e.text};"; e.text = "Row " + e.index; e.width = 80; };
            ax.QueryData += (s, e) => { log += $"query {e.row},{e.rowsNeeded};"; e.rowsLoaded = e.rowsNeeded; e.atBottom = true; };
            ax.ButtonClicked += (s, e) => log += $"button {e.col},{e.row},{e.buttonDown};";
            ax.DataLoaded += (s, e) => log += "loaded;";

            bool cancelLeave = false;
            // The handlers run before the sink call returns, so each by-ref variable already holds
            // the handler's value: cancelLeave goes in false and comes out true.
            sink.LeaveCell(1, 2, 3, 4, ref cancelLeave);
            object cancelSheet = false;
            sink.SheetChanging(0, 2, ref cancelSheet);
            string text = "tip"; object width = 0;
            sink.BeforeScrollTip(true, 7, ref text, ref width);
            int rowsLoaded = 0; bool atTop = true, atBottom = false;
            sink.QueryData(10, 5, ref rowsLoaded, 1, ref atTop, ref atBottom);
            sink.ButtonClicked(4, 9, 1);
            sink.DataLoaded();
            // A sink call for an event without handlers must simply return, which the unchanged
            // log below confirms.
            sink.EditError(1, 1, 2); // no handler: nothing is raised

            Assert.Equal("leave 1,2->3,4;sheet 0->2;tip True,7,tip;query 10,5;button 4,9,1;loaded;", log);
            Assert.True(cancelLeave);
            Assert.Equal("no", cancelSheet);
            // width is a by-ref object, so the handler's int 80 comes back boxed, and the tuple
            // compares it as an object.
            Assert.Equal(("Row 7", (object)80), (text, width));
            Assert.Equal((5, true, true), (rowsLoaded, atTop, atBottom));
        }
    }

    [Fact]
    public void WithoutAControlPropertiesAndMethodsThrowInvalidActiveXState()
    {
        using (var ax = new AxralraNo())
        {
            // No ActiveX instance exists here, so the wrapper has nothing to forward to, and
            // AxHost throws its invalid-state exception for reads, writes and method calls alike.
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.ScrollBarTrack);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.DataMember = "Orders");
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.ExportExcelBook("book.xlsx", "log.txt"));
        }
    }
}
