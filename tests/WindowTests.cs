/*
 * Exercises ReBot's Windows Forms helpers on real controls: window state, playback bitmaps from
 * resources, table layout and events, a background worker and tray icon text. Parallel test runs
 * are off for the assembly, so these tests run one at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Bot = global::ReBot.ReBot;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReBot.Tests
{
	public class WindowTests
	{
		[Fact]
		public void StartShowsTheMainWindow()
		{
			using (Bot window = new Bot())
			{
				// Minimized is set first, so showing must still make the window visible.
				Bot.SetWindowState(window, FormWindowState.Minimized);
				Assert.Equal(FormWindowState.Minimized, Bot.GetWindowState(window));
				Bot.ShowControl(window);
				Assert.True(window.Visible);
			}
		}

		[Fact]
		public void PlaybackImagesAreFreshBitmapsFromTheResources()
		{
			Bitmap start = Assert.IsType<Bitmap>(Bot.GetPlaybackStartImage());
			Assert.Equal(new Size(16, 16), start.Size);
			// Each call hands back a new Bitmap, so a caller may dispose its own copy.
			Assert.NotSame(start, Bot.GetPlaybackStartImage());
			Assert.Equal(new Size(16, 16), Assert.IsType<Bitmap>(Bot.GetPlaybackStopImage()).Size);
			Assert.NotSame(Bot.GetPlaybackStopImage(), Bot.GetPlaybackStopImage());
			Assert.IsType<Bitmap>(Bot.GetResourceObject(Properties.Resources.ResourceManager, "playback_stop"));
			// A name with no resource gives null rather than an exception.
			Assert.Null(Bot.GetResourceObject(Properties.Resources.ResourceManager, "playback_pause"));
		}

		[Fact]
		public void LayoutHelpersBuildATableAndWireItsEvents()
		{
			using (TableLayoutPanel table = new TableLayoutPanel())
			{
				Bot.SetColumnCount(table, 2);
				Bot.SetRowCount(table, 1);
				// Each Add returns the index of the new style, counted from zero.
				Assert.Equal(0, Bot.AddColumnStyle(Bot.GetColumnStyles(table), new ColumnStyle(SizeType.Percent, 50)));
				Assert.Equal(1, Bot.AddColumnStyle(Bot.GetColumnStyles(table), new ColumnStyle(SizeType.Percent, 50)));
				Assert.Equal(0, Bot.AddRowStyle(Bot.GetRowStyles(table), new RowStyle(SizeType.AutoSize)));
				TextBox box = new TextBox();
				// Column comes before row: (1, 0) is the second column of the first row.
				Bot.AddToCell(Bot.GetTableControls(table), box, 1, 0);
				Assert.Equal(new TableLayoutPanelCellPosition(1, 0), table.GetCellPosition(box));
				int changes = 0;
				Bot.AddTextChanged(box, new EventHandler((sender, e) => changes++));
				// Setting Text raises TextChanged once.
				box.Text = "changed";
				Assert.Equal(1, changes);
				Assert.Equal("changed", Bot.GetText(box));
			}
		}

		[Fact]
		public void BackgroundWorkerCompletes()
		{
			using (BackgroundWorker worker = new BackgroundWorker())
			{
				object result = null;
				bool completed = false;
				Bot.AddDoWork(worker, new DoWorkEventHandler((sender, e) => e.Result = 42));
				Bot.AddRunWorkerCompleted(worker, new RunWorkerCompletedEventHandler((sender, e) => { result = e.Result; completed = true; }));
				Bot.SetWorkerSupportsCancellation(worker, true);
				Bot.RunWorker(worker);
				// A ten-second deadline stops a stuck worker from hanging the test.
				DateTime end = DateTime.Now.AddSeconds(10);
				// completed is set by the completion handler, possibly on another thread, hence
				// Volatile.Read; DoEvents pumps messages in case the event is posted to this
				// thread.
				while (!System.Threading.Volatile.Read(ref completed) && DateTime.Now < end)
				{
					Bot.DoEvents();
					Bot.Sleep(10);
				}
				Assert.True(completed);
				Assert.Equal(42, result);
			}
		}

		[Fact]
		public void TrayTooltipTakesUpTo127Characters()
		{
			using (NotifyIcon icon = new NotifyIcon())
			{
				Bot.SetTrayIcon(icon, SystemIcons.Application);
				Bot.SetTrayIconVisible(icon, true);
				string text = new string('t', 100);
				Bot.SetTrayIconText(icon, text);
				Assert.Equal(text, icon.Text);
				// 100 characters fit, while 128 is past the 127-character limit and throws.
				Assert.Throws<ArgumentOutOfRangeException>(() => Bot.SetTrayIconText(icon, new string('t', 128)));
				Bot.SetTrayIconVisible(icon, false);
			}
		}
	}
}
