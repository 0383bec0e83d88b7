namespace Test
{
	using System;
	using System.Windows;

	public partial class App
	{
		private void InitializeComponent() => Application.LoadComponent(this, new Uri("/Test;component/App.xaml", UriKind.Relative));
	}
}
