namespace Test
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Telerik.Windows.Controls;

	public partial class MainPage
	{
		internal Grid LayoutRoot;
		internal RadTileView myTileView;

		private void InitializeComponent() => Application.LoadComponent(this, new Uri("/Test;component/MainPage.xaml", UriKind.Relative));
	}
}
