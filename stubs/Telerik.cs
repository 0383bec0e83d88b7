// Stands in for the Telerik controls for Silverlight: only the types and members that src/ and the host
// call, with no rendering.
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
		/// <summary>
		/// Every descendant of type T, depth first.
		/// </summary>
		public static IEnumerable<T> ChildrenOfType<T>(this UIElement element) => element.Children.SelectMany(c => c.ChildrenOfType<UIElement>().Prepend(c)).OfType<T>();
	}

	public class RadTileView : ItemsControl
	{
		public event EventHandler<PreviewTileStateChangedEventArgs> PreviewTileStateChanged;

		public event EventHandler<RadRoutedEventArgs> PreviewTilesStateChanged, TilePositionChanged, TilesPositionChanged;

		public event EventHandler<TileViewDragEventArgs> TileDragStarted, TileDragEnded;

		public DataTemplate ContentTemplate { get; set; }

		public Duration ReorderingDuration { get; set; } = new Duration(TimeSpan.FromSeconds(0.25));

		public bool IsDragging { get; private set; }

		protected override UIElement GetContainerForItemOverride() => new RadTileViewItem { Children = { this.ContentTemplate.LoadContent() } };
	}
}
