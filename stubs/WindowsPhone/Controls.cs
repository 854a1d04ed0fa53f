// Stand-in for the few phone controls and media types that the app's XAML and pages use.
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public Brush Background { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }
}

namespace System.Windows.Media
{
    public abstract class Brush
    {
    }

    public class VideoBrush : Brush
    {
        public Transform RelativeTransform { get; set; }

        // What the brush shows, set by CameraVideoBrushExtensions.SetSource.
        public object Source { get; internal set; }
    }

    public abstract class Transform
    {
    }

    public class CompositeTransform : Transform
    {
        public double Rotation { get; set; }

        public double CenterX { get; set; }

        public double CenterY { get; set; }
    }

    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        // The picture's bytes, as read by SetSource.
        public byte[] Data { get; private set; }

        public void SetSource(Stream streamSource)
        {
            MemoryStream copy = new MemoryStream();
            streamSource.CopyTo(copy);
            Data = copy.ToArray();
        }
    }
}
