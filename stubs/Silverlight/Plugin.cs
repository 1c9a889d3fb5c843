// Stand-in for Silverlight's browser plug-in, not Silverlight itself: it loads an app's assembly, starts it,
// prints the element tree of its RootVisual and takes user actions from standard input, one a line:
// "click NAME" clicks a button, "type NAME TEXT" types TEXT into a text box.
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Silverlight
{
    public static class Plugin
    {
        public static void Main(string[] args)
        {
            var assembly = Assembly.LoadFrom(System.IO.Path.GetFullPath(args[0]));
            var app = (Application)Activator.CreateInstance(assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Application))));
            Guard(app, app.Start);
            for (string line; (line = Console.ReadLine()) != null;)
            {
                var words = line.Split(' ', 3);
                Guard(app, () =>
                {
                    var element = (FrameworkElement)app.RootVisual.FindName(words[1]);
                    if (words[0] == "click") ((Button)element).OnClick();
                    else if (words[0] == "type") element.Set("Text", words[2]);
                });
            }
            app.End();
        }

        /// <summary>
        /// Runs a step of the app, hands what it throws to the app's UnhandledException, runs what the
        /// dispatcher was given, then prints the tree. An error the app leaves unhandled is reported as the
        /// plug-in reports it to the page.
        /// </summary>
        public static void Guard(Application app, Action step)
        {
            try
            {
                step();
            }
            catch (Exception thrown)
            {
                var error = thrown is TargetInvocationException ? thrown.InnerException : thrown;
                if (!app.Report(error)) Console.WriteLine("error: " + error.Message);
            }
            Deployment.Current.Dispatcher.Run();
            if (app.RootVisual != null) Print(app.RootVisual, "");
        }

        static void Print(FrameworkElement element, string indent)
        {
            Console.WriteLine(indent + element.Line());
            foreach (var child in element.Children) Print(child, indent + "  ");
        }
    }
}
