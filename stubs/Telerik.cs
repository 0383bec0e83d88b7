// Stands in for the Telerik controls: what src/ and the host call, with no rendering.
namespace Telerik.Windows
{
	using System;

	public class RadRoutedEventArgs : EventArgs
	{
		public object OriginalSource { get; init; }
	}
}

namespace Telerik.Windows.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	public enum FluidContentControlState
	{
		Small,
		Normal,
		Large
	}

	public class PreviewTileStateChangedEventArgs : RadRoutedEventArgs
	{
	}

	public class TileViewDragEventArgs : RadRoutedEventArgs
	{
	}

	public class RadFluidContentControl : UIElement
	{
		public FluidContentControlState State { get; set; } = FluidContentControlState.Normal;
	}

	public class RadHtmlPlaceholder : UIElement
	{
	}

	public class RadTileViewItem : UIElement
	{
	}

	public static class ChildrenOfTypeExtensions
	{
		public static IEnumerable<T> ChildrenOfType<T>(this UIElement element) => element.Children.SelectMany(c => c.ChildrenOfType<UIElement>().Prepend(c)).OfType<T>();
	}

	public class RadTileView : ItemsControl
	{
		private UIElement maximized;

		public event EventHandler<PreviewTileStateChangedEventArgs> PreviewTileStateChanged;

		public event EventHandler<RadRoutedEventArgs> PreviewTilesStateChanged, TilePositionChanged, TilesPositionChanged;

		public event EventHandler<TileViewDragEventArgs> TileDragStarted, TileDragEnded;

		public DataTemplate ContentTemplate { get; set; }

		public Duration ReorderingDuration { get; set; } = new Duration(TimeSpan.FromSeconds(0.25));

		public bool IsDragging { get; private set; }

		// A click on the maximize button of the item's tile.
		public void Maximize(object item)
		{
			// Unlike the real tile view, which also sets the tiles' states, this stub only raises
			// the preview events and never changes a tile's or a fluid control's state.
			var tile = this.TileOf(item);
			var changing = this.maximized == null || this.maximized == tile ? this.Children : new List<UIElement> { this.maximized, tile };
			this.maximized = this.maximized == tile ? null : tile;
			foreach (var changed in changing)
			{
				this.PreviewTileStateChanged?.Invoke(this, new PreviewTileStateChangedEventArgs { OriginalSource = changed });
			}

			this.PreviewTilesStateChanged?.Invoke(this, new RadRoutedEventArgs { OriginalSource = this });
		}

		// A drag of the item's tile onto the place of the target's.
		public void Drag(object item, object target)
		{
			UIElement tile = this.TileOf(item), place = this.TileOf(target);
			var moved = tile == place ? new UIElement[0] : new[] { tile, place };
			this.IsDragging = true;
			this.TileDragStarted?.Invoke(this, new TileViewDragEventArgs { OriginalSource = tile });
			foreach (var changed in moved)
			{
				this.TilePositionChanged?.Invoke(this, new RadRoutedEventArgs { OriginalSource = changed });
			}

			this.IsDragging = false;
			this.TileDragEnded?.Invoke(this, new TileViewDragEventArgs { OriginalSource = tile });
			if (moved.Length > 0)
			{
				Deployment.Current.Dispatcher.Post(this.ReorderingDuration.TimeSpan, () => this.TilesPositionChanged?.Invoke(this, new RadRoutedEventArgs { OriginalSource = this }));
			}
		}

		protected override UIElement GetContainerForItemOverride() => new RadTileViewItem { Children = { this.ContentTemplate.LoadContent() } };

		private UIElement TileOf(object item) => this.ItemContainerGenerator.ContainerFromItem(item) ?? throw new ArgumentException($"No tile holds item {item}.", nameof(item));
	}
}
