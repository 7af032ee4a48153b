using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

// Drives the project's controls as a user would: the mouse on a control, a control by its field name.
static class Ui
{
	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
	}

	// Presses the left button at the first point, moves through the others and lets go at the last.
	public static void Drag(Control control, params Point[] points)
	{
		Mouse(control, "OnMouseDown", points[0]);
		foreach (Point p in points)
			Mouse(control, "OnMouseMove", p);
		Mouse(control, "OnMouseUp", points[points.Length - 1]);
	}

	static void Mouse(Control control, string what, Point p)
	{
		typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
	}

	// Clicks a control as the user does, whether or not it is enabled.
	public static void Click(Control control)
	{
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
	}

	// Clicks the toolbar item (button or menu entry) of the tool with the key, or the palette
	// colour with that name, anywhere under the control.
	public static void ClickTool(Control root, string key)
	{
		foreach (Control c in root.Controls)
		{
			ToolStrip strip = c as ToolStrip;
			if (strip != null && Click(strip.Items, key))
				return;
			ClickTool(c, key);
		}
	}

	static bool Click(ToolStripItemCollection items, string key)
	{
		foreach (ToolStripItem item in items)
		{
			ToolBase tool = item.Tag as ToolBase;
			if (tool != null ? tool.Key == key : item.Text == key)
			{
				item.PerformClick();
				return true;
			}
			ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
			if (dropDown != null && Click(dropDown.DropDownItems, key))
				return true;
		}
		return false;
	}

	// Answers each dialog that opens from now on by clicking its button with the text given.
	public static IDisposable Answer(string button)
	{
		return Answer(delegate(Form form)
		{
			foreach (Control c in form.Controls)
				if (c is Button && c.Text.Replace("&", "") == button)
					((Button)c).PerformClick();
		});
	}

	// Records, by name, each event the object's own class declares as it is raised.
	public static List<string> Listen(object source)
	{
		List<string> raised = new List<string>();
		foreach (EventInfo e in source.GetType().GetEvents(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			Recorder r = new Recorder(e.Name, raised);
			e.AddEventHandler(source, Delegate.CreateDelegate(e.EventHandlerType, r, typeof(Recorder).GetMethod("On")));
		}
		return raised;
	}

	class Recorder
	{
		string name;
		List<string> raised;
		public Recorder(string name, List<string> raised) { this.name = name; this.raised = raised; }
		public void On(object sender, EventArgs e) { raised.Add(name); }
	}

	// Answers each form that opens from now on (a modal dialog or a message box waits for an answer
	// for ever under Xvfb) by handing it to answer, from a timer of the calling thread; dispose it
	// after the call that opens them. What answer throws closes its form and is thrown by Dispose.
	public static IDisposable Answer(Action<Form> answer)
	{
		return new Answerer(answer);
	}

	class Answerer : IDisposable
	{
		Timer timer = new Timer();
		List<Form> seen = new List<Form>();
		Exception failure;

		public Answerer(Action<Form> answer)
		{
			foreach (Form f in Application.OpenForms)
				seen.Add(f);
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// the last form to open is the one its modal loop waits on; the others come after
				Form last = null;
				foreach (Form f in Application.OpenForms)
					if (f.Visible)
						last = f;
				if (last == null || seen.Contains(last))
					return;
				seen.Add(last);
				// posted, so that a form opened by the answer is answered too
				last.BeginInvoke((MethodInvoker)delegate
				{
					try { answer(last); }
					catch (Exception e) { failure = failure ?? e; last.Close(); }
				});
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}
	}

	// Application.StartupPath is the running program's folder, under Mono the folder of the
	// runtime's first main argument: in a test, the test host's (in the dotnet SDK). This makes
	// pink.main.exe, built beside the tests with the Themes folder, the running program.
	public static void RunAsProgram()
	{
		string[] args = Environment.GetCommandLineArgs();
		args[0] = Path.GetFullPath("pink.main.exe");
		mono_runtime_set_main_args(args.Length, args);
	}

	[DllImport("__Internal")]
	static extern int mono_runtime_set_main_args(int argc, string[] argv);
}
