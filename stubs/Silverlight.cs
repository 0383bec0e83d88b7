// Stands in for the Silverlight plug-in: what src/ and the other stand-ins call, with no rendering.
namespace System.Windows
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Threading;
	using System.Xml.Linq;

	public enum Visibility
	{
		Visible,
		Collapsed
	}

	public class UIElement
	{
		public Visibility Visibility { get; set; }

		public List<UIElement> Children { get; } = new();
	}

	public class StartupEventArgs : EventArgs
	{
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public Exception ExceptionObject { get; init; }

		public bool Handled { get; set; }
	}

	public record struct Duration(TimeSpan TimeSpan);

	public class DataTemplate(XElement xaml)
	{
		public UIElement LoadContent() => (UIElement)Application.Create(xaml.Elements().First(), null);
	}

	public class Deployment
	{
		public static Deployment Current { get; } = new();

		public Dispatcher Dispatcher { get; } = new();
	}

	public class Application
	{
		public Application() => Current = this;

		public event EventHandler<StartupEventArgs> Startup;

		public event EventHandler Exit;

		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		public static Application Current { get; private set; }

		public UIElement RootVisual { get; set; }

		public static void LoadComponent(object component, Uri resourceLocator)
		{
			var name = resourceLocator.OriginalString.Split('/').Last();
			using var stream = component.GetType().Assembly.GetManifestResourceStream(name);
			Fill(XElement.Load(stream), component, component);
		}

		internal static object Create(XElement xaml, object root)
		{
			var space = xaml.Name.NamespaceName.Contains("telerik") ? "Telerik.Windows.Controls." : "System.Windows.Controls.";
			var element = Activator.CreateInstance(Type.GetType(space + xaml.Name.LocalName));
			Fill(xaml, element, root ?? element);
			return element;
		}

		internal void RaiseStartup() => this.Startup?.Invoke(this, new StartupEventArgs());

		internal void RaiseExit() => this.Exit?.Invoke(this, EventArgs.Empty);

		internal bool RaiseUnhandledException(Exception exception)
		{
			var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
			this.UnhandledException?.Invoke(this, args);
			return args.Handled;
		}

		private static void Fill(XElement xaml, object target, object root)
		{
			// Every attribute but Name and Class is taken as an event of the target whose handler
			// is a method of the root; unlike the XAML parser, an attribute that names a property
			// is never set as one and finds no event here.
			foreach (var attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.LocalName != "Class"))
			{
				if (attribute.Name.LocalName == "Name")
				{
					root.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(root, target);
				}
				else
				{
					var handled = target.GetType().GetEvent(attribute.Name.LocalName);
					handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, root, attribute.Value));
				}
			}

			foreach (var child in xaml.Elements())
			{
				var property = child.Name.LocalName.Split('.');
				if (property.Length == 1)
				{
					((UIElement)target).Children.Add((UIElement)Create(child, root));
				}
				else if (child.HasElements)
				{
					target.GetType().GetProperty(property[1]).SetValue(target, new DataTemplate(child.Elements().First()));
				}
			}
		}
	}
}

namespace System.Windows.Controls
{
	using System.Collections;
	using System.Collections.Generic;

	public class UserControl : UIElement
	{
	}

	public class Grid : UIElement
	{
	}

	public abstract class ItemsControl : UIElement
	{
		public ItemContainerGenerator ItemContainerGenerator { get; } = new();

		public IEnumerable Items => this.ItemsSource;

		public IEnumerable ItemsSource
		{
			get;
			set
			{
				// Unlike Silverlight, setting this again keeps the earlier containers among the
				// children, and a null source is not accepted.
				field = value;
				foreach (var item in value)
				{
					this.Children.Add(this.ItemContainerGenerator.Containers[item] = this.GetContainerForItemOverride());
				}
			}
		}

		protected abstract UIElement GetContainerForItemOverride();
	}

	public class ItemContainerGenerator
	{
		internal Dictionary<object, UIElement> Containers { get; } = new();

		public UIElement ContainerFromItem(object item) => this.Containers.GetValueOrDefault(item);
	}
}

namespace System.Windows.Threading
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;

	public class Dispatcher
	{
		private readonly List<(DateTime Due, Action Work)> queue = new();

		public void BeginInvoke(Action work) => this.Post(TimeSpan.Zero, work);

		internal void Post(TimeSpan delay, Action work) => this.queue.Add((DateTime.UtcNow + delay, work));

		/// <summary>
		/// Does the work as it falls due until none is left; an error goes to Application.UnhandledException.
		/// </summary>
		internal void Run()
		{
			while (this.queue.Count > 0)
			{
				var next = this.queue.MinBy(w => w.Due);
				this.queue.Remove(next);
				Thread.Sleep(Math.Max(0, (int)(next.Due - DateTime.UtcNow).TotalMilliseconds));
				try
				{
					next.Work();
				}
				catch (Exception exception) when (Application.Current.RaiseUnhandledException(exception))
				{
				}
			}
		}
	}

	public class DispatcherTimer
	{
		private int started;

		public event EventHandler Tick;

		public TimeSpan Interval { get; set; }

		public void Start() => this.Schedule(++this.started);

		public void Stop() => this.started++;

		private void Schedule(int start) => Deployment.Current.Dispatcher.Post(this.Interval, () =>
		{
			if (start == this.started)
			{
				this.Tick?.Invoke(this, EventArgs.Empty);
				if (start == this.started)
				{
					this.Schedule(start);
				}
			}
		});
	}
}

namespace System.Windows.Browser
{
	public static class HtmlPage
	{
		public static HtmlWindow Window { get; } = new();
	}

	public class HtmlWindow
	{
		// The page's script console: writes the script, a line for it.
		public object Eval(string code)
		{
			// Unlike the browser, which evaluates the script, this runs nothing and always returns
			// null.
			Console.Error.WriteLine(code);
			return null;
		}
	}
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
