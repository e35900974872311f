/*
 * Tests of local play, the menus, the about box and exit, driven through the Ui helpers, which
 * read private fields and fake mouse presses. Two tests start the program through its Main, acting
 * on the main form from a timer while Main runs and closing it so that Main returns. The others
 * open a form with Ui.Open and dispose it after the test. A board reads as nine characters in
 * row-major order, with '?' for a free cell.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Garbelio.DotNetTicTacToe.Tests
{
	public class LocalTests
	{
		/// <summary>
		/// Main is found by reflection as non-public and static, and it is invoked with no
		/// arguments, so it must take no parameters.
		/// </summary>
		private static void RunMain()
		{
			typeof(DotNetTicTacToe).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		[Fact]
		public void StartShowsMenusAndAnEmptyBoardInLocalPlay()
		{
			string[] menus = null;
			string board = null, status2 = null;
			bool imagesLoaded = false;
			// Values are copied out inside the callback and asserted only after RunMain returns.
			using (Ui.Answer(f => f is DotNetTicTacToe, f =>
			{
				DotNetTicTacToe main = (DotNetTicTacToe)f;
				menus = main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
				board = Ui.Board(main);
				status2 = Ui.Status2(main);
				imagesLoaded = Ui.Get<System.Drawing.Image>(main, "x") != null && Ui.Get<System.Drawing.Image>(main, "o") != null;
				main.Close();
			}))
				RunMain();
			Assert.Equal(new[] { "File", "Network", "About" }, menus);
			Assert.Equal("?????????", board);
			Assert.Equal("Local play", status2);
			Assert.True(imagesLoaded);
		}

		[Fact]
		public void LocalGameAlternatesMarksAndEndsOnAWinOrAFullBoard()
		{
			using (DotNetTicTacToe f = Ui.Open())
			{
				Ui.Click(f, 0);
				Ui.Click(f, 0);							// taken: ignored, o still to move
				// A right press on a free cell still places a mark while the game runs.
				Ui.Click(f, 3, MouseButtons.Right);
				Ui.Play(f, 1, 4);
				Assert.Equal("xx?oo????", Ui.Board(f));
				Assert.False(Ui.Menu(f, "new_game").Enabled);
				Ui.Click(f, 2);
				Assert.Equal("X wins", Ui.Status2(f));
				Assert.True(Ui.Menu(f, "new_game").Enabled);
				Ui.Click(f, 8);							// the game is over
				Assert.Equal("xxxoo????", Ui.Board(f));
			}
			// The top row is covered above. For each other line, o takes the two lowest cells
			// outside it, so for {3,4,5} the moves are x3, o0, x4, o1, x5.
			int[][] lines = {
				new[] {3, 4, 5}, new[] {6, 7, 8}, new[] {0, 3, 6}, new[] {1, 4, 7},
				new[] {2, 5, 8}, new[] {0, 4, 8}, new[] {2, 4, 6} };
			foreach (int[] line in lines)
			{
				using (DotNetTicTacToe f = Ui.Open())
				{
					int[] others = Enumerable.Range(0, 9).Except(line).ToArray();
					Ui.Play(f, line[0], others[0], line[1], others[1], line[2]);
					Assert.Equal("X wins", Ui.Status2(f));
				}
			}
			using (DotNetTicTacToe f = Ui.Open())
			{
				// Here x holds 0, 1 and 3, which is no line, and o completes the column 2, 5, 8 on
				// the sixth move.
				Ui.Play(f, 0, 2, 1, 5, 3, 8);
				Assert.Equal("O wins", Ui.Status2(f));
			}
			using (DotNetTicTacToe f = Ui.Open())
			{
				// Here x0, o1, x2, o4, x3, o5, x7, o6, x8 fill every cell without any line.
				Ui.Play(f, 0, 1, 2, 4, 3, 5, 7, 6, 8);
				Assert.Equal("xoxxoooxx", Ui.Board(f));
				Assert.Equal("No winner this time!", Ui.Status2(f));
				Assert.True(Ui.Menu(f, "new_game").Enabled);
			}
		}

		[Fact]
		public void NewGameAfterTheEndClearsTheBoard()
		{
			using (DotNetTicTacToe f = Ui.Open())
			{
				// A restart can come from the menu item, from a right press on a board cell, or
				// from a right press on the form itself outside the board.
				Action[] restarts = {
					() => Ui.Menu(f, "new_game").PerformClick(),
					() => Ui.Click(f, 8, MouseButtons.Right),
					() => Ui.Press(f, MouseButtons.Right, 2, 2) };
				foreach (Action restart in restarts)
				{
					Ui.Press(f, MouseButtons.Right, 2, 2);		// no restart while the game runs
					Ui.Play(f, 0, 3, 1, 4, 2);
					Assert.True(Ui.Menu(f, "new_game").Enabled);
					restart();
					Assert.Equal("?????????", Ui.Board(f));
					Assert.False(Ui.Menu(f, "new_game").Enabled);
					Assert.Equal("Local play", Ui.Status2(f));
				}
			}
		}

		[Fact]
		public void AddressInfoShowsTheHostNameAndItsFirstAddress()
		{
			using (DotNetTicTacToe f = Ui.Open())
			{
				string[] box = Ui.AnswerMessageBox(() => Ui.Menu(f, "address_info").PerformClick());
				string name = Dns.GetHostName();
				Assert.Equal("Network address info", box[0]);
				Assert.Equal("Your address is: " + name + "\r\nYour IP number is: " + Dns.GetHostAddresses(name)[0], box[1]);
			}
		}

		[Fact]
		public void AboutMenuOpensTheAboutBoxAndOkClosesIt()
		{
			using (DotNetTicTacToe f = Ui.Open())
			{
				AboutDLG shown = null;
				using (Ui.Answer(d => d is AboutDLG, d =>
				{
					shown = (AboutDLG)d;
					((Button)d.Controls["okButton"]).PerformClick();
				}))
					Ui.Menu(f, "about").PerformClick();
				Assert.NotNull(shown);
				Assert.NotNull(Ui.Get<PictureBox>(shown, "iconBox1").Image);
				Assert.Equal("DotNetTicTacToe", Ui.Get<Label>(shown, "label1").Text);
				Assert.False(shown.Visible);
			}
		}

		[Fact]
		public void ExitEndsTheProgramWhileHostingAndConnected()
		{
			Thread network = null;
			// The peer stands in for an opponent on port 4442 at the host name's first address.
			using (TcpClient peer = new TcpClient())
			{
				using (Ui.Answer(f => f is DotNetTicTacToe, f =>
				{
					DotNetTicTacToe main = (DotNetTicTacToe)f;
					Ui.Menu(main, "receive").PerformClick();
					peer.Connect(Dns.GetHostAddresses(Dns.GetHostName())[0], 4442);
					Ui.WaitFor(() => Ui.Status(main) == "Connected");
					// The network thread is taken from the private field before exit, so that it
					// can still be joined after the form is disposed.
					network = Ui.Get<Thread>(main, "t");
					Ui.Menu(main, "exit_menu").PerformClick();
					Assert.True(main.IsDisposed);
				}))
					RunMain();
				Assert.True(network.Join(5000));
				// A read of zero bytes means that the program closed the connection when it
				// exited.
				Assert.Equal(0, peer.GetStream().Read(new byte[1], 0, 1));
			}
		}
	}
}
