using System;
using System.Drawing;
using System.Windows.Forms;
using pink.controls;
using Xunit;

public class ControlsTests
{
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
			animator.Header = header;
			animator.Frame = frame;
			Ui.Click(header);
			Assert.False(animator.IsOpen);
			Assert.Equal(20, frame.Height);
		}
	}
}
