using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one display, and the network tests share port 4442.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garbelio.DotNetTicTacToe.Tests
{
	/// <summary>
	/// Drives the program's forms as a user would: menu items are clicked, mouse buttons pressed
	/// on the board, and modal dialogs answered from a timer that runs inside their modal loop.
	/// </summary>
	internal static class Ui
	{
		public static DotNetTicTacToe Open()
		{
			DotNetTicTacToe f = new DotNetTicTacToe();
			f.Show();
			return f;
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		public static MenuItem Menu(DotNetTicTacToe f, string name)
		{
			return Get<MenuItem>(f, name);
		}

		public static string Board(DotNetTicTacToe f)
		{
			return new string(Get<char[]>(f, "zet"));
		}

		public static string Status(DotNetTicTacToe f)
		{
			return Get<Label>(f, "status").Text;
		}

		public static string Status2(DotNetTicTacToe f)
		{
			return Get<Label>(f, "status2").Text;
		}

		/// <summary>Presses a mouse button in the middle of a cell of the board, 0 to 8 row-major.</summary>
		public static void Click(DotNetTicTacToe f, int cell, MouseButtons button = MouseButtons.Left)
		{
			int[] x = {24, 74, 125};
			int[] y = {23, 69, 118};
			Press(Get<Panel>(f, "wit"), button, x[cell % 3], y[cell / 3]);
		}

		public static void Press(Control c, MouseButtons button, int x, int y)
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		public static void Play(DotNetTicTacToe f, params int[] cells)
		{
			foreach (int cell in cells)
				Click(f, cell);
		}

		/// <summary>
		/// Once a visible form that matches opens, act on it (from inside its modal loop). Should none
		/// come within ten seconds, every modal form open is cancelled so that the test goes on and fails.
		/// An exception in act closes the form and is thrown again when the answer is disposed.
		/// </summary>
		public static IDisposable Answer(Func<Form, bool> match, Action<Form> act)
		{
			return new Answerer(match, act);
		}

		private sealed class Answerer : IDisposable
		{
			private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			private Exception failure;

			public Answerer(Func<Form, bool> match, Action<Form> act)
			{
				DateTime deadline = DateTime.Now.AddSeconds(10);
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms)
					{
						if (f.Visible && (match(f) || (DateTime.Now > deadline && f.Modal)))
						{
							timer.Stop();
							if (DateTime.Now > deadline)
								f.DialogResult = DialogResult.Cancel;
							else
							{
								try
								{
									act(f);
								}
								catch (Exception e)
								{
									failure = e;
									if (!f.IsDisposed)
										f.Close();
								}
							}
							return;
						}
					}
				};
				timer.Start();
			}

			public void Dispose()
			{
				timer.Dispose();
				if (failure != null)
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
			}
		}

		/// <summary>Answers the next message box with OK; returns its caption and text.</summary>
		public static string[] AnswerMessageBox(Action show)
		{
			string[] seen = new string[2];
			using (Answer(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				seen[0] = f.Text;
				seen[1] = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
				f.DialogResult = DialogResult.OK;
			}))
				show();
			return seen;
		}

		/// <summary>Network > Connect..., answering the dialog with its Connect or Cancel button.</summary>
		public static string Connect(DotNetTicTacToe f, string address, string button = "connectbtn")
		{
			string prefilled = null;
			using (Answer(d => d is ConnectDLG, d =>
			{
				prefilled = ((ConnectDLG)d).getAddress();
				if (address != null)
					((ConnectDLG)d).setAddress(address);
				((Button)d.Controls[button]).PerformClick();
			}))
				Menu(f, "connect").PerformClick();
			return prefilled;
		}

		/// <summary>Lets the forms work through their messages until the condition holds.</summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime deadline = DateTime.Now.AddSeconds(10);
			while (!condition())
			{
				Assert.True(DateTime.Now < deadline, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
