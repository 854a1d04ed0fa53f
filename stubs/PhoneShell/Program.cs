// The host shell: does the phone's part for the lens app built against the Windows Phone stand-in
// (launch, then one gesture a line: see README.md).
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LensApp;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Windows.Phone.Media.Capture;

int scene = Array.IndexOf(args, "--scene");
if (scene >= 0)
    PhotoCaptureDevice.Scene = File.ReadAllBytes(args[scene + 1]);
Uri start = new Uri(args.Contains("--lens") ? "/MainPage.xaml?Action=ViewfinderLaunch" : "/MainPage.xaml", UriKind.Relative);
new App();
PhoneApplicationService.Current.OnLaunching();
PhoneApplicationFrame frame = App.RootFrame;
frame.Navigate(start);
PrintScreen();
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Trim().Split(' ', 2);
    string name = words.Length > 1 ? words[1] : "";
    if (words[0] == "tap" && ((Page)frame.Content).FindName(name) is UIElement element)
        element.DeliverTap();
    else if (words[0] == "turn" && Enum.TryParse(name, out PageOrientation orientation) && Enum.IsDefined(orientation))
        frame.Turn(orientation);
    else if (words[0] == "back")
    {
        if (!frame.PressBack())
        {
            Console.WriteLine("the app closed");
            return;
        }
    }
    else if (words[0] == "resume")
        frame.FastResume(start);
    else
    {
        Console.WriteLine("unknown gesture or name: " + line);
        continue;
    }
    PrintScreen();
}

void PrintScreen()
{
    Console.WriteLine("page " + frame.CurrentSource);
    foreach (var named in ((Page)frame.Content).Names)
        Console.WriteLine("  " + named.Key + ": " + Shows(named.Value));
}

static string Shows(object element)
{
    switch (element)
    {
        case TextBlock text:
            return "text \"" + text.Text + "\"";
        case CompositeTransform transform:
            return "rotation " + transform.Rotation;
        case VideoBrush brush:
            return "brush showing " + Shows(brush.Source);
        case Image image:
            return "image showing " + Shows(image.Source);
        case BitmapImage bitmap:
            return "a picture of " + bitmap.Data.Length + " bytes";
        case PhotoCaptureDevice camera when camera.IsOpen:
            return "camera " + camera.SensorLocation + " " + camera.CaptureResolution.Width + "x" + camera.CaptureResolution.Height
                + ", flash " + (camera.GetProperty(KnownCameraPhotoProperties.FlashMode) ?? "not set")
                + ", encode orientation " + camera.GetProperty(KnownCameraGeneralProperties.EncodeWithOrientation) + ", open";
        case PhotoCaptureDevice camera:
            return "camera " + camera.SensorLocation + ", closed";
        case null:
            return "nothing";
        default:
            return element.GetType().Name;
    }
}
