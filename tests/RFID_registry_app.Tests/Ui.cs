using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Cathexis.IDBlue;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RFID_registry_app.Tests
{
	// Runs windows on one thread of their own, as Program.Main does (Mono's WinForms posts to the
	// first thread that made a window), feeds the stand-in reader's standard input and answers each
	// dialog as a user would.
	static class Ui
	{
		static readonly BlockingCollection<string> lines = new BlockingCollection<string>();
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		class Input : TextReader
		{
			public override string ReadLine() { return lines.Take(); }
		}

		static Ui()
		{
			Console.SetIn(new Input());
			new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
		}

		public static void Run(Action test)
		{
			Exception failure = null;
			using (ManualResetEvent done = new ManualResetEvent(false))
			{
				work.Add(() => { try { test(); } catch (Exception e) { failure = e; } done.Set(); });
				done.WaitOne();
			}
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}

		public static void Click(Form1 form)
		{
			((Button)form.Controls["connectButton"]).PerformClick();
			Application.DoEvents();
		}

		public static string ButtonText(Form1 form)
		{
			return form.Controls["connectButton"].Text;
		}

		public static IDBlueNET Reader(Form1 form)
		{
			object scanner = typeof(Form1).GetField("rfid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			return (IDBlueNET)typeof(RFID_scanner).GetField("_driver", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scanner);
		}

		// One press of the reader's button with the given line; answers the dialogs that follow
		// with the given buttons, in order, and returns their texts. A dialog past the answers is
		// answered with its last button and returned too.
		public static List<string> Press(string line, params string[] answers)
		{
			lines.Add(line);
			return Answer(() => { }, answers);
		}

		public static List<string> Answer(Action act, params string[] answers)
		{
			List<string> said = new List<string>();
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
					if (box == null)
						return;
					said.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					Button[] buttons = box.Controls.OfType<Button>().ToArray();
					(buttons.FirstOrDefault(b => said.Count <= answers.Length && b.Text == answers[said.Count - 1]) ?? buttons.Last()).PerformClick();
				};
				timer.Start();
				act();
				for (DateTime end = DateTime.Now.AddSeconds(20); said.Count < answers.Length && DateTime.Now < end; Thread.Sleep(10))
					Application.DoEvents();
			}
			return said;
		}
	}
}
