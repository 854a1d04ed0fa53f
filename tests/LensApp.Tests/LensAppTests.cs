using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LensApp.Resources;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Windows.Foundation;
using Windows.Phone.Media.Capture;
using Xunit;

namespace LensApp.Tests
{
    // Each test starts the app as the shell does. The app keeps statics, so the tests stay in this one
    // class, which xunit runs one test at a time.
    public class LensAppTests
    {
        const string Tile = "/MainPage.xaml";

        /// <summary>
        /// The frame is turned before navigating so that the first page arrives already in that
        /// orientation: Show calls Arrive, which passes the frame's orientation to the page before
        /// OnNavigatedTo. The cast fails if the mapped URI leads to a page other than MainPage.
        /// </summary>
        static MainPage Start(string uri = Tile, PageOrientation held = PageOrientation.PortraitUp)
        {
            new App();
            PhoneApplicationService.Current.OnLaunching();
            App.RootFrame.Turn(held);
            App.RootFrame.Navigate(new Uri(uri, UriKind.Relative));
            return (MainPage)App.RootFrame.Content;
        }

        /// <summary>
        /// The camera is found through the brush named video, whose Source the Microsoft.Devices
        /// SetSource extension sets; before that it is null.
        /// </summary>
        static PhotoCaptureDevice Camera(Page page) => (PhotoCaptureDevice)((VideoBrush)page.FindName("video")).Source;

        static object EncodeOrientation(MainPage page) => Camera(page).GetProperty(KnownCameraGeneralProperties.EncodeWithOrientation);

        static TextBlock FlashStatus(MainPage page) => (TextBlock)page.FindName("FlashStatus");

        /// <summary>
        /// Taking a picture is a tap on the grid named ContentPanel; the frame then shows the
        /// Preview page.
        /// </summary>
        static void TakePicture(MainPage page) => ((Grid)page.FindName("ContentPanel")).DeliverTap();

        [Fact]
        public void StartsFromTheTile()
        {
            Start();
            Assert.IsType<MainPage>(App.RootFrame.Content);
            Assert.Same(App.RootFrame, Application.Current.RootVisual);
            Assert.Equal("en-US", App.RootFrame.Language.IetfLanguageTag);
            Assert.Equal(FlowDirection.LeftToRight, App.RootFrame.FlowDirection);
            Assert.IsType<AppResources>(((LocalizedStrings)Application.Current.Resources["LocalizedStrings"]).LocalizedResources);
        }

        [Fact]
        public void StartsFromTheLensPickerOnTheViewfinder()
        {
            Start("/MainPage.xaml?Action=ViewfinderLaunch");
            // The mapper turns the lens-picker URI into the bare tile URI, and CurrentSource keeps
            // the mapped one, so the query string is gone.
            Assert.Equal(Tile, App.RootFrame.CurrentSource.OriginalString);
        }

        [Fact]
        public void ViewfinderOpensTheBackCameraAtItsFirstSize()
        {
            // Replaces the back sensor for this test and the later ones; the viewfinder must open
            // at the first listed size, 800x600, and its preview rotation must follow the sensor's
            // 270.
            PhotoCaptureDevice.Sensors[CameraSensorLocation.Back] = new CameraSensor { Resolutions = new List<Size> { new Size(800, 600), new Size(400, 300) }, Rotation = 270 };
            MainPage page = Start();
            PhotoCaptureDevice camera = Camera(page);
            Assert.True(camera.IsOpen);
            Assert.Equal(CameraSensorLocation.Back, camera.SensorLocation);
            Assert.Equal(new Size(800, 600), camera.CaptureResolution);
            Assert.Equal(270, ((CompositeTransform)page.FindName("previewTransform")).Rotation);
            Assert.Equal("Flash on", FlashStatus(page).Text);
            // Held PortraitUp, the encode orientation is 90 even though the sensor's rotation is
            // 270.
            Assert.Equal(90, EncodeOrientation(page));
        }

        [Fact]
        public void FlashToggles()
        {
            MainPage page = Start();
            FlashStatus(page).DeliverTap();
            // Each tap on the flash text flips FlashMode on the open camera between the two
            // FlashState values and updates the label.
            Assert.Equal(FlashState.Off, Camera(page).GetProperty(KnownCameraPhotoProperties.FlashMode));
            Assert.Equal("Flash off", FlashStatus(page).Text);
            FlashStatus(page).DeliverTap();
            Assert.Equal(FlashState.On, Camera(page).GetProperty(KnownCameraPhotoProperties.FlashMode));
            Assert.Equal("Flash on", FlashStatus(page).Text);
        }

        [Fact]
        public void TurningSetsTheEncodeOrientation()
        {
            MainPage page = Start();
            // LandscapeRight is 34, and PhoneApplicationPage.Turn delivers it only if 34 &
            // SupportedOrientations is non-zero; with the default Portrait, 34 & 1 = 0 and the
            // turn would be dropped, so these angles only change if MainPage supports Landscape.
            var turns = new[] { (PageOrientation.LandscapeRight, 180), (PageOrientation.PortraitDown, 270), (PageOrientation.LandscapeLeft, 0), (PageOrientation.PortraitUp, 90) };
            foreach ((PageOrientation held, int angle) in turns)
            {
                App.RootFrame.Turn(held);
                Assert.Equal(angle, EncodeOrientation(page));
            }
            // Held in landscape from the start: the turn reaches the page before its camera opens.
            Assert.Equal(180, EncodeOrientation(Start(held: PageOrientation.LandscapeRight)));
        }

        [Fact]
        public void NavigationToAMissingPageFailsAndChangesNothing()
        {
            MainPage page = Start();
            bool failed = false;
            App.RootFrame.NavigationFailed += (sender, e) => failed = true;
            // Missing.xaml is not embedded, so XamlLoader.Read gives null and the frame raises
            // NavigationFailed without calling Show; no back entry is pushed and the viewfinder's
            // camera stays open.
            App.RootFrame.Navigate(new Uri("/Missing.xaml", UriKind.Relative));
            Assert.True(failed);
            Assert.Same(page, App.RootFrame.Content);
            Assert.True(Camera(page).IsOpen);
            Assert.Null(App.RootFrame.RemoveBackEntry());
        }

        [Fact]
        public void TakesAPictureThatThePreviewShows()
        {
            byte[] scene = { 0xFF, 0xD8, 7, 42, 0xFF, 0xD9 };
            PhotoCaptureDevice.Scene = scene;
            MainPage page = Start();
            PhotoCaptureDevice camera = Camera(page);
            TakePicture(page);
            Assert.Equal(scene, ((MemoryStream)((App)Application.Current).CapturedImage).ToArray());
            // The Preview reads from where the stream stands, so this also shows that it stood at 0.
            Preview preview = Assert.IsType<Preview>(App.RootFrame.Content);
            Assert.Equal(scene, ((BitmapImage)((Image)preview.FindName("PreviewImage")).Source).Data);
            // By the time the Preview shows, the viewfinder's camera has been disposed.
            Assert.False(camera.IsOpen);
        }

        [Fact]
        public void BackFromThePreviewReopensTheViewfinder()
        {
            MainPage page = Start();
            PhotoCaptureDevice first = Camera(page);
            FlashStatus(page).DeliverTap();
            TakePicture(page);
            // This turn reaches the Preview, not MainPage; when Back shows MainPage again, Arrive
            // hands it the frame's LandscapeRight, so its new camera gets 180.
            App.RootFrame.Turn(PageOrientation.LandscapeRight);
            Assert.True(App.RootFrame.PressBack());
            Assert.Same(page, App.RootFrame.Content);
            Assert.NotSame(first, Camera(page));
            Assert.True(Camera(page).IsOpen);
            // The reopened viewfinder starts with the flash on again, although it was turned off
            // before the picture.
            Assert.Equal("Flash on", FlashStatus(page).Text);
            Assert.Equal(180, EncodeOrientation(page));
        }

        [Fact]
        public void FastResumeClearsTheBackStack()
        {
            TakePicture(Start());
            // FastResume shows the Preview again with Reset, which pushes nothing since it is
            // already the content, then Navigate builds a new MainPage and pushes the Preview onto
            // a stack that already holds the first MainPage; the null below holds only if the app
            // removes both entries.
            App.RootFrame.FastResume(new Uri(Tile, UriKind.Relative));
            // The page shown after the resume is a new MainPage, whose camera must be open.
            Assert.True(Camera((MainPage)App.RootFrame.Content).IsOpen);
            Assert.Null(App.RootFrame.RemoveBackEntry());
        }
    }
}
