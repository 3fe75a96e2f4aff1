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
				Bot.adc(window, FormWindowState.Minimized);
				Assert.Equal(FormWindowState.Minimized, Bot.adp(window));
				Bot.adq(window);
				Assert.True(window.Visible);
			}
		}

		[Fact]
		public void PlaybackImagesAreFreshBitmapsFromTheResources()
		{
			Bitmap start = Assert.IsType<Bitmap>(Bot.ack());
			Assert.Equal(new Size(16, 16), start.Size);
			Assert.NotSame(start, Bot.ack());
			Assert.Equal(new Size(16, 16), Assert.IsType<Bitmap>(Bot.acm()).Size);
			Assert.NotSame(Bot.acm(), Bot.acm());
			Assert.IsType<Bitmap>(Bot.ada(Properties.Resources.ResourceManager, "playback_stop"));
			Assert.Null(Bot.ada(Properties.Resources.ResourceManager, "playback_pause"));
		}

		[Fact]
		public void LayoutHelpersBuildATableAndWireItsEvents()
		{
			using (TableLayoutPanel table = new TableLayoutPanel())
			{
				Bot.abp(table, 2);
				Bot.abu(table, 1);
				Assert.Equal(0, Bot.abr(Bot.abq(table), new ColumnStyle(SizeType.Percent, 50)));
				Assert.Equal(1, Bot.abr(Bot.abq(table), new ColumnStyle(SizeType.Percent, 50)));
				Assert.Equal(0, Bot.abw(Bot.abv(table), new RowStyle(SizeType.AutoSize)));
				TextBox box = new TextBox();
				Bot.abs(Bot.abt(table), box, 1, 0);
				Assert.Equal(new TableLayoutPanelCellPosition(1, 0), table.GetCellPosition(box));
				int changes = 0;
				Bot.abk(box, new EventHandler((sender, e) => changes++));
				box.Text = "changed";
				Assert.Equal(1, changes);
				Assert.Equal("changed", Bot.aee(box));
			}
		}

		[Fact]
		public void BackgroundWorkerCompletes()
		{
			using (BackgroundWorker worker = new BackgroundWorker())
			{
				object result = null;
				bool completed = false;
				Bot.acv(worker, new DoWorkEventHandler((sender, e) => e.Result = 42));
				Bot.acw(worker, new RunWorkerCompletedEventHandler((sender, e) => { result = e.Result; completed = true; }));
				Bot.acx(worker, true);
				Bot.adz(worker);
				DateTime end = DateTime.Now.AddSeconds(10);
				while (!System.Threading.Volatile.Read(ref completed) && DateTime.Now < end)
				{
					Bot.afn();
					Bot.aeu(10);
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
				Bot.ady(icon, SystemIcons.Application);
				Bot.adj(icon, true);
				string text = new string('t', 100);
				Bot.afu(icon, text);
				Assert.Equal(text, icon.Text);
				Assert.Throws<ArgumentOutOfRangeException>(() => Bot.afu(icon, new string('t', 128)));
				Bot.adj(icon, false);
			}
		}
	}
}
