/*
 * Runs the host program's entry point with gestures as standard input and checks the rows of fluid
 * states on standard output and the page script on standard error.
 */
namespace Test
{
	using System;
	using System.IO;
	using Xunit;

	public class HostTests
	{
		[Theory]
		[InlineData("", "NNNN\n")]
		[InlineData("maximize 2\nmaximize 3\nmaximize 3\n", "NNNN\nLLLL\nNNNN\nNNLL\nNNNN\nLLLL\nNNNN\n")]
		[InlineData("drag 0 3\ndrag 1 1\n", "NNNN\nLLLL\nNNNN\n")]
		public void PrintsTheTilesFluidStates(string gestures, string rows)
		{
			// Each state is shortened to one letter and spaces are dropped, so the row Normal
			// Normal Normal Normal compares as NNNN.
			Assert.Equal(rows, Run(gestures).Output.Replace("Normal", "N").Replace("Large", "L").Replace(" ", ""));
		}

		[Fact]
		public void ReportsAnUnhandledErrorToThePageAsOneLineScript()
		{
			// The quote cannot be parsed as a tile number, so the drag throws inside dispatched
			// work and only the startup row is printed.
			var (output, error) = Run("drag 0 \"\n");
			Assert.Equal("Normal Normal Normal Normal\n", output);
			var script = Assert.Single(error.TrimEnd().Split('\n'));
			Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application The input string '''", script);
		}

		private static (string Output, string Error) Run(string input)
		{
			StringWriter output = new(), error = new();
			Console.SetIn(new StringReader(input));
			Console.SetOut(output);
			Console.SetError(error);
			typeof(App).Assembly.EntryPoint.Invoke(null, [new string[0]]);
			return (output.ToString(), error.ToString());
		}
	}
}
