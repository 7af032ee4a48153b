/*
 * Tests four controls from pink.controls, each on a Panel that is never shown and is disposed at
 * the end. The tests cover selection in HostControl, the size a ShiftOutAnimator opens with, the
 * state an OpenShutAnimator takes when its header is wired before its frame, and the region a
 * RoundCornerPainter sets on its control. Each test builds its controls, triggers one action and
 * checks one visible result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using pink.controls;
using Xunit;

public class ControlsTests
{
	[Fact]
	public void SelectingAnEarlierItemDeselectsTheLaterOne()
	{
		using (Panel host = new Panel())
		{
			HostControl hostControl = new HostControl(host, HostingLayout.TopDown, false);
			Panel[] items = { new Panel(), new Panel(), new Panel() };
			hostControl.Add(items);
			hostControl.Select(2);
			hostControl.Select(0);
			// Each item's selection is read from its Tag. Select(0) after Select(2) must leave
			// only the first item marked.
			Assert.Equal(new bool[] { true, false, false }, Array.ConvertAll(items, item => Ui.Field<bool>(item.Tag, "Selected")));
		}
	}

	[Fact]
	public void ATopDownShiftOutOpensWithTheFrameSizedContent()
	{
		using (Panel frame = new Panel())
		{
			frame.Size = new Size(300, 200);
			Panel content = new Panel();
			frame.Controls.Add(content);
			Label visible = new Label();
			new ShiftOutAnimator(ShiftOutAnimationStyle.TopDown, frame, content, visible);
			Ui.Click(visible);
			// The content is expected to be one pixel smaller than the 300 by 200 frame in each
			// direction, which gives 299 by 199.
			Assert.Equal(new Size(299, 199), content.Size);
		}
	}

	[Fact]
	public void AHeaderSetBeforeItsFrameShutsTheFrame()
	{
		using (Panel frame = new Panel())
		{
			frame.Height = 100;
			Label header = new Label();
			header.Height = 20;
			frame.Controls.Add(header);
			OpenShutAnimator animator = new OpenShutAnimator();
			// This test covers the order Header before Frame. After the click, the frame must not
			// be open and must have shrunk to the header's 20 px height.
			animator.Header = header;
			animator.Frame = frame;
			Ui.Click(header);
			Assert.False(animator.IsOpen);
			Assert.Equal(20, frame.Height);
		}
	}

	[Fact]
	public void ANewCurveWidthReshapesTheAttachedControl()
	{
		using (Panel panel = new Panel())
		{
			panel.Size = new Size(100, 50);
			RoundCornerPainter painter = new RoundCornerPainter(panel);
			// With the default curve, the point (4, 4) lies inside the region. Once CurveWidth
			// becomes 30 it must fall outside, so the region is rebuilt when the width changes.
			Assert.True(panel.Region.IsVisible(4, 4));
			painter.CurveWidth = 30;
			Assert.False(panel.Region.IsVisible(4, 4));
		}
	}
}
