/*
 * Shows a tile view of four items, 0 to 3, and switches the fluid content control inside each tile
 * between Large and Normal. A tile about to change state goes Large, and a one-shot timer timed to
 * the reordering animation returns every tile to Normal when it ends. Dragging sets every tile
 * Large. At drag end the tiles are restored, unless a tile moved during the drag; then the restore
 * waits for TilesPositionChanged, which also clears the positionChanged flag.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows;
using System.Windows.Threading;
using System;

namespace Test
{
	public partial class MainPage : UserControl
	{
		private DispatcherTimer timer;
		private RadFluidContentControl maximizedFluid;
		/// <summary>
		/// Set when a tile moves during a drag. Read and cleared by TilesPositionChanged, and read
		/// by TileDragEnded to skip its restore.
		/// </summary>
		private bool positionChanged;

		public MainPage()
		{
			this.InitializeComponent();
			this.myTileView.ItemsSource = Enumerable.Range(0, 4);
			this.timer = new DispatcherTimer();
			this.timer.Tick += this.OnTimerTick;
		}

		private void myTileView_PreviewTilesStateChanged(object sender, RadRoutedEventArgs e)
		{
			// The interval matches the reordering animation, so the tick fires about when tiles
			// finish rearranging.
			this.timer.Interval = this.myTileView.ReorderingDuration.TimeSpan;
			this.timer.Start();			
		}	

		private void myTileView_PreviewTileStateChanged(object sender, PreviewTileStateChangedEventArgs e)
		{
			var itemContainer = e.OriginalSource as RadTileViewItem;
			this.SwitchFluidStates(itemContainer, false);
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			// Stopping on the first tick makes the timer fire once per start.
			this.timer.Stop();
			foreach (var item in this.myTileView.Items)
			{
				// ContainerFromItem can return null, and SwitchFluidStates then does nothing for
				// that item.
				var itemContainer = this.myTileView.ItemContainerGenerator.ContainerFromItem(item) as RadTileViewItem;
				this.SwitchFluidStates(itemContainer, true);
			}
		}

		private void myTileView_TileDragStarted(object sender, TileViewDragEventArgs e)
		{
			foreach (var item in this.myTileView.Items)
			{
				var itemContainer = this.myTileView.ItemContainerGenerator.ContainerFromItem(item) as RadTileViewItem;
				this.SwitchFluidStates(itemContainer, false);
			}
		}

		private void myTileView_TileDragEnded(object sender, TileViewDragEventArgs e)
		{
			// A drag that moved tiles leaves the restore to TilesPositionChanged, so the tiles are
			// not set Normal twice.
			if (this.positionChanged)
			{
				return;
			}

			foreach (var item in this.myTileView.Items)
			{
				var itemContainer = this.myTileView.ItemContainerGenerator.ContainerFromItem(item) as RadTileViewItem;
				this.SwitchFluidStates(itemContainer, true);
			}
		}

		private void HideOrShowPlaceholder(RadTileViewItem container, bool showPlaceholder)
		{
			if (container != null)
			{
				var placeholder = container.ChildrenOfType<RadHtmlPlaceholder>().FirstOrDefault();
				if (placeholder != null)
				{
					if (showPlaceholder)
					{
						placeholder.Visibility = Visibility.Visible;
					}
					else
					{
						placeholder.Visibility = Visibility.Collapsed;
					}
				}
			}
		}

		private void SwitchFluidStates(RadTileViewItem container, bool normal)
		{
			if (container != null)
			{
				// Only the first fluid control in the tile's visual tree is switched; a tile
				// without one is left alone.
				var fluidPanel = container.ChildrenOfType<RadFluidContentControl>().FirstOrDefault();
				if (fluidPanel != null)
				{
					if (normal)
					{
						fluidPanel.State = FluidContentControlState.Normal;
					}
					else
					{
						fluidPanel.State = FluidContentControlState.Large;
					}
				}
			}
		}

		private void myTileView_TilesPositionChanged(object sender, RadRoutedEventArgs e)
		{
			if (this.positionChanged)
			{
				foreach (var item in this.myTileView.Items)
				{
					var itemContainer = this.myTileView.ItemContainerGenerator.ContainerFromItem(item) as RadTileViewItem;
					this.SwitchFluidStates(itemContainer, true);
				}				
			}

			// Cleared on every call, so each drag starts with the flag off.
			this.positionChanged = false;
		}

		private void myTileView_TilePositionChanged(object sender, RadRoutedEventArgs e)
		{
			// Only moves made during a drag set the flag; other position changes leave it false.
			if (this.myTileView.IsDragging)
			{
				this.positionChanged = true;
			}
		}
	}

}
