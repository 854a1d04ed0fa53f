// Stand-in for the Windows Phone 8 app model (System.Windows): the application object, elements,
// language and the host settings; and the empty namespaces that the generated files' usings name.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public enum FlowDirection { LeftToRight, RightToLeft }

    public enum HorizontalAlignment { Left, Center, Right, Stretch }

    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public class UIElement
    {
        public event EventHandler<GestureEventArgs> Tap;

        // The host's finger: a tap on this element.
        public void DeliverTap()
        {
            Tap?.Invoke(this, new GestureEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        // The x:Name registrations of this element's XAML, in document order.
        public Dictionary<string, object> Names { get; } = new Dictionary<string, object>();

        public XmlLanguage Language { get; set; }

        public FlowDirection FlowDirection { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Looks only in this element's own Names, which XamlLoader fills on the loading component,
        /// so FindName on a child element finds nothing here; the platform searches the name scope
        /// that the element belongs to.
        /// </summary>
        public object FindName(string name)
        {
            return Names.TryGetValue(name, out object found) ? found : null;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Markup
{
    public class XmlLanguage
    {
        XmlLanguage(string ietfLanguageTag)
        {
            IetfLanguageTag = ietfLanguageTag;
        }

        public string IetfLanguageTag { get; }

        /// <summary>
        /// Any tag, even null, is wrapped here, whereas the platform's GetLanguage throws
        /// ArgumentNullException on null.
        /// </summary>
        public static XmlLanguage GetLanguage(string ietfLanguageTag)
        {
            return new XmlLanguage(ietfLanguageTag);
        }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Automation { }
namespace System.Windows.Automation.Peers { }
namespace System.Windows.Automation.Provider { }
namespace System.Windows.Controls.Primitives { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
namespace System.Windows.Resources { }
