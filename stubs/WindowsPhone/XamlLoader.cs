// Stand-in for the phone's XAML loading: builds what a component's embedded XAML says onto the component.
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly string[] PresentationNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Media" };

        // The XAML file that an assembly embeds under the given path; null when there is none.
        internal static XElement Read(Assembly assembly, string path)
        {
            using (IO.Stream stream = assembly.GetManifestResourceStream(path))
                return stream == null ? null : XElement.Load(stream);
        }

        // "/Assembly;component/File.xaml"
        internal static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Apply(component, Read(Assembly.Load(parts[0]), parts[1]), component);
        }

        static void Apply(object target, XElement element, object component)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration || attribute.Name == X + "Class" || attribute.Name == X + "Key")
                    continue;
                if (attribute.Name == X + "Name")
                    ((FrameworkElement)component).Names[attribute.Value] = target;
                else if (attribute.Name.Namespace != XNamespace.None)
                    throw new InvalidOperationException("XAML: cannot apply " + attribute.Name);
                else if (type.GetEvent(name) is EventInfo handled)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?? throw new InvalidOperationException("XAML: no handler " + attribute.Value);
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, handler));
                }
                else
                {
                    // An attached property such as Grid.Row finds no CLR property of that name and
                    // throws here, whereas the platform's parser sets it.
                    PropertyInfo property = Property(type, name);
                    Type valueType = property.PropertyType;
                    // Values only become enums or Convert.ChangeType results; markup extensions
                    // such as {StaticResource} and the type converters that the platform's parser
                    // uses for brushes and the like are not applied, so a string property keeps
                    // the braces text and most other types throw.
                    property.SetValue(target, valueType.IsEnum ? Enum.Parse(valueType, attribute.Value) : Convert.ChangeType(attribute.Value, valueType, CultureInfo.InvariantCulture));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] owned = child.Name.LocalName.Split('.');
                if (owned.Length == 2)
                {
                    PropertyInfo property = Property(type, owned[1]);
                    object current = property.GetValue(target);
                    foreach (XElement item in child.Elements())
                    {
                        object value = Create(item, component);
                        if (current is IDictionary dictionary)
                            dictionary.Add(item.Attribute(X + "Key").Value, value);
                        else if (current is IList list)
                            list.Add(value);
                        else
                            property.SetValue(target, value);
                    }
                }
                else if (target is Grid grid)
                    grid.Children.Add((UIElement)Create(child, component));
                else
                    Property(type, "Content").SetValue(target, Create(child, component));
            }
        }

        static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName;
            string[] spaces = element.Name.Namespace == Presentation ? PresentationNamespaces
                : space.StartsWith("clr-namespace:") ? new[] { space.Substring(14).Split(';')[0] } : new string[0];
            Type type = (from name in spaces
                         from assembly in AppDomain.CurrentDomain.GetAssemblies()
                         select assembly.GetType(name + "." + element.Name.LocalName)).FirstOrDefault(found => found != null)
                ?? throw new InvalidOperationException("XAML: unknown element " + element.Name);
            object created = Activator.CreateInstance(type);
            Apply(created, element, component);
            return created;
        }

        static PropertyInfo Property(Type type, string name)
        {
            return type.GetProperty(name) ?? throw new InvalidOperationException("XAML: " + type.Name + " has no " + name);
        }
    }
}
