// Stand-in for the part of Silverlight's runtime that the apps call, not Silverlight itself: elements keep
// their values and children but draw nothing, the printer and the hosting page print what they are given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public FrameworkElement RootVisual { get; set; }

        internal void Start() => Startup?.Invoke(this, new StartupEventArgs());

        internal void End() => Exit?.Invoke(this, EventArgs.Empty);

        internal bool Report(Exception error)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(error);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>Builds the XAML that an assembly embeds at "/ASSEMBLY;component/PATH" onto the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            var assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == parts[0]);
            using var stream = assembly.GetManifestResourceStream(parts[1]);
            Build(component, XElement.Load(stream), component);
        }

        static void Build(object target, XElement xaml, object component)
        {
            var element = target as FrameworkElement;
            foreach (var attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var name = attribute.Name.LocalName;
                var value = attribute.Value;
                if (attribute.Name == Xaml + "Name") element.Name = value;
                else if (attribute.Name.Namespace == Xaml) continue;
                else if (target.GetType().GetEvent(name) is { } handled)
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, value));
                else if (value.StartsWith("{Binding ")) element.Bindings[name] = value[9..].Split(',', '}')[0].Trim();
                else element.Set(name, value);
            }
            // Property elements such as <Application.Resources> are left alone.
            foreach (var child in xaml.Elements().Where(c => !c.Name.LocalName.Contains('.')))
            {
                var type = typeof(Application).Assembly.GetTypes().Single(t => t.Name == child.Name.LocalName);
                var made = (FrameworkElement)Activator.CreateInstance(type);
                Build(made, child, component);
                made.Parent = element;
                element.Children.Add(made);
            }
        }
    }

    public class FrameworkElement
    {
        internal FrameworkElement Parent;
        internal readonly List<FrameworkElement> Children = new();
        internal readonly Dictionary<string, string> Bindings = new();
        internal IEnumerable Errors;
        INotifyDataErrorInfo watched;

        public string Name { get; set; }
        public object DataContext { get; set; }

        public object FindName(string name) =>
            Name == name ? this : Children.Select(c => c.FindName(name)).FirstOrDefault(found => found != null);

        /// <summary>
        /// Sets a property, and where it is bound, that property of the DataContext of the nearest element up
        /// the tree that has one. An INotifyDataErrorInfo context hands its errors for the bound property back.
        /// </summary>
        internal void Set(string property, object value)
        {
            // The value goes in as given, with no type conversion, unlike Silverlight's XAML
            // parser, which converts attribute text to the property's type.
            GetType().GetProperty(property).SetValue(this, value);
            if (!Bindings.TryGetValue(property, out var path)) return;
            var owner = this;
            while (owner != null && owner.DataContext == null) owner = owner.Parent;
            var context = owner?.DataContext;
            if (context == null) return;
            if (context is INotifyDataErrorInfo info && info != watched)
            {
                watched = info;
                info.ErrorsChanged += (sender, e) =>
                {
                    if (Bindings.ContainsValue(e.PropertyName)) Errors = info.GetErrors(e.PropertyName);
                };
            }
            // The source property is written whatever the binding's Mode, unlike Silverlight,
            // whose default OneWay binding does not update the source.
            context.GetType().GetProperty(path).SetValue(context, value);
        }

        internal virtual string Shows => null;

        internal string Line()
        {
            var errors = Errors == null ? null : "errors: " + string.Join(", ", Errors.Cast<object>());
            return string.Join(" ", new[] { GetType().Name, Name, Shows, errors }.Where(s => s != null));
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class RoutedEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception error) => ExceptionObject = error;
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();
        public Dispatcher Dispatcher { get; } = new();
    }
}

namespace System.Windows.Threading
{
    /// <summary>Queues work, which the plug-in runs after the step in progress.</summary>
    public class Dispatcher
    {
        readonly Queue<Action> queued = new();

        public void BeginInvoke(Action work) => queued.Enqueue(work);

        internal void Run()
        {
            while (queued.TryDequeue(out var work)) work();
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement { }

    public class Grid : FrameworkElement { }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;
        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
        internal override string Shows => Content?.ToString();
    }

    public class Image : FrameworkElement
    {
        /// <summary>
        /// Source is a string in this stub, unlike Silverlight, where Image.Source is an
        /// ImageSource.
        /// </summary>
        public string Source { get; set; }
        internal override string Shows => Source;
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; }
        internal override string Shows => "\"" + Text + "\"";
    }
}

namespace System.Windows.Printing
{
    /// <summary>The printer's stand-in: each page is a line naming the document, the page and its visual.</summary>
    public class PrintDocument
    {
        public event EventHandler<PrintPageEventArgs> PrintPage;

        public void Print(string documentName)
        {
            PrintPageEventArgs page;
            var number = 0;
            do
            {
                page = new PrintPageEventArgs();
                PrintPage?.Invoke(this, page);
                Console.WriteLine($"printed page {++number} of \"{documentName}\": {page.PageVisual?.Line()}");
            } while (page.HasMorePages);
        }
    }

    public class PrintPageEventArgs : EventArgs
    {
        public FrameworkElement PageVisual { get; set; }
        public bool HasMorePages { get; set; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    /// <summary>The hosting page's stand-in: it prints the script it is given.</summary>
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.WriteLine("page: " + code);
            // The script is only printed and null is returned in this stub, unlike Silverlight,
            // which runs it in the hosting page and returns its result.
            return null;
        }
    }
}

// The apps import these namespaces and use nothing from them; a using needs a type in the namespace.
namespace System.Windows.Ink { internal class Placeholder { } }
namespace System.Windows.Media.Animation { internal class Placeholder { } }
namespace System.Windows.Documents { internal class Placeholder { } }
