// Stand-in for the phone's page navigation (System.Windows.Controls.Frame and Page, System.Windows.Navigation):
// maps the URI, creates the page that the XAML's x:Class names, calls the pages and keeps a back stack.
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows.Controls
{
    public class Frame : FrameworkElement
    {
        internal readonly Stack<JournalEntry> BackStack = new Stack<JournalEntry>();

        public UriMapperBase UriMapper { get; set; }

        public object Content { get; private set; }

        public Uri CurrentSource { get; private set; }

        public event NavigatedEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        /// <summary>
        /// Here the page is built and shown and its OnNavigatedTo runs before Navigate returns; the
        /// platform's Frame.Navigate returns a bool and completes the navigation asynchronously.
        /// </summary>
        public void Navigate(Uri source)
        {
            Uri uri = UriMapper == null ? source : UriMapper.MapUri(source);
            Assembly assembly = Application.Current.GetType().Assembly;
            XElement xaml = XamlLoader.Read(assembly, uri.OriginalString.Split('?')[0].TrimStart('/'));
            if (xaml == null)
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
            else
                Show(uri, (Page)Activator.CreateInstance(assembly.GetType(xaml.Attribute(XamlLoader.X + "Class").Value)), NavigationMode.New);
        }

        public void GoBack()
        {
            JournalEntry entry = BackStack.Pop();
            Show(entry.Source, entry.Page, NavigationMode.Back);
        }

        internal void Show(Uri uri, Page page, NavigationMode mode)
        {
            if (Content is Page left && left != page)
            {
                // Pages cannot cancel leaving here, because these args carry no Cancel, and no
                // OnNavigatedFrom is called; the platform offers both.
                left.NavigatingFrom(new NavigatingCancelEventArgs());
                if (mode == NavigationMode.New)
                    BackStack.Push(new JournalEntry(CurrentSource, left));
            }
            CurrentSource = uri;
            Content = page;
            page.NavigationService = new NavigationService(this);
            Arrive(page);
            NavigationEventArgs e = new NavigationEventArgs(mode);
            Navigated?.Invoke(this, e);
            page.NavigatedTo(e);
        }

        // What the frame tells a page before it is navigated to.
        internal virtual void Arrive(Page page)
        {
        }
    }

    public class Page : FrameworkElement
    {
        public object Content { get; set; }

        public NavigationService NavigationService { get; internal set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        internal void NavigatedTo(NavigationEventArgs e) => OnNavigatedTo(e);

        internal void NavigatingFrom(NavigatingCancelEventArgs e) => OnNavigatingFrom(e);
    }
}

namespace System.Windows.Navigation
{
    public enum NavigationMode { New, Back, Forward, Refresh, Reset }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public abstract class UriMapperBase
    {
        public abstract Uri MapUri(Uri uri);
    }

    public class NavigationService
    {
        readonly Controls.Frame frame;

        internal NavigationService(Controls.Frame frame)
        {
            this.frame = frame;
        }

        public void Navigate(Uri source) => frame.Navigate(source);
    }

    public class JournalEntry
    {
        internal JournalEntry(Uri source, Controls.Page page)
        {
            Source = source;
            Page = page;
        }

        internal Uri Source { get; }

        internal Controls.Page Page { get; }
    }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(NavigationMode mode)
        {
            NavigationMode = mode;
        }

        public NavigationMode NavigationMode { get; }
    }

    public class NavigatingCancelEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}
