// Stands in for the plug-in's host, the web page and its user: starts Test.App, then does a gesture a line
// from standard input and prints the row of the tiles' fluid states whenever it changes.
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

var app = new Test.App();
var dispatcher = Deployment.Current.Dispatcher;
string shown = null;

void Show()
{
	var row = string.Join(" ", app.RootVisual.ChildrenOfType<RadFluidContentControl>().Select(f => f.State));
	if (row != shown)
	{
		Console.WriteLine(shown = row);
	}
}

void Run(Action work)
{
	dispatcher.BeginInvoke(work);
	dispatcher.BeginInvoke(Show);
	dispatcher.Run();
	Show();
}

Run(app.RaiseStartup);
var tiles = ((Test.MainPage)app.RootVisual).myTileView;
for (string line; (line = Console.ReadLine()) != null;)
{
	var words = line.Split(' ');
	Run(() =>
	{
		if (words[0] == "maximize")
		{
			tiles.Maximize(int.Parse(words[1]));
		}
		else
		{
			tiles.Drag(int.Parse(words[1]), int.Parse(words[2]));
		}
	});
}

app.RaiseExit();
