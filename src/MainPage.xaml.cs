using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Devices;
using Microsoft.Phone.Controls;
using Windows.Phone.Media.Capture;

namespace LensApp
{
    public partial class MainPage : PhoneApplicationPage
    {
        //Central point for the camera resource
        PhotoCaptureDevice camera;
        //maintain sensor location
        CameraSensorLocation currentCameraLocation;
        //maintain flash status
        bool isFlashEnabled;

        public MainPage()
        {
            InitializeComponent();
        }

        protected override async void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Setting up a resolution of 16:9 for exact coordinates on preview and not on camera size. 
            // ##Note: This resolution is available on WP8
            Windows.Foundation.Size res = new Windows.Foundation.Size(7712, 4352);
            // The 7712x4352 size above is always overwritten here; the first resolution the back
            // sensor reports is used, and First throws if the list is empty.
            res = PhotoCaptureDevice.GetAvailableCaptureResolutions(CameraSensorLocation.Back).First();
            //initialize device camera
            currentCameraLocation = CameraSensorLocation.Back;
            // The sensor must match the one in currentCameraLocation, since ApplyOrientation picks
            // its angle table from that field.
            camera = await PhotoCaptureDevice.OpenAsync(CameraSensorLocation.Back, res);
            //Set rotation to preserve aspect ratio
            previewTransform.Rotation = camera.SensorRotationInDegrees;

            // Runs after the camera is opened so the encode orientation reaches the device; the
            // earlier call from OnOrientationChanged is skipped while the camera is null.
            ApplyOrientation();
            //initialize flash
            isFlashEnabled = true;
            camera.SetProperty(KnownCameraPhotoProperties.FlashMode, FlashState.On);
            FlashStatus.Text = "Flash on";
            //connect preview stream to shutter brush
            video.SetSource(camera);
        }

        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            //release camera resource when other page is hit
            if (camera != null)
            {
                // Cleared so that nothing reaches the disposed device before a new one is open.
                camera.Dispose();
                camera = null;
            }
        }

        /// <summary>
        /// shutter button tap 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="gestureEventArgs"></param>
        private async void OnTakePictureClicked(object sender, System.Windows.Input.GestureEventArgs gestureEventArgs)
        {
            if (camera == null)
            {
                return;
            }
            //Prepare capture stream, and start the sequence
            //##NOTE: Number of frames for normal capture, Burst mode, and HDR mode available from PhotoCaptureDevice.SupportedPhotographicSequenceFrames
            var sequence = camera.CreateCaptureSequence(1);
            MemoryStream stream = new MemoryStream();
            // The capture is written into this MemoryStream, which stays open because the Preview
            // page reads it through App.CapturedImage.
            sequence.Frames[0].CaptureStream = stream.AsOutputStream();
            // Prepare must finish before the capture starts; focusing runs between them so the
            // frame is taken after the lens has settled.
            await camera.PrepareCaptureSequenceAsync(sequence);
            await camera.FocusAsync();
            await sequence.StartCaptureAsync();
            //Seek back to the start of the captured image
            stream.Seek(0, SeekOrigin.Begin);

            //Use a helper to share Captured image with Preview page for cropping, reuse, targeting
            // This replaces any earlier stream without closing it, so ownership passes to whoever
            // reads CapturedImage.
            (Application.Current as App).CapturedImage = stream;
            NavigationService.Navigate(new Uri("/Preview.xaml", UriKind.Relative));

        }
        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            // The page orientation is updated before ApplyOrientation, which reads Orientation to
            // choose the angle.
            base.Orientation = e.Orientation;
            ApplyOrientation();
        }
        /// <summary>
        /// Apply orientation so the hardware button makes sense in Landscape and Landscape Flipped from a user standpoint
        /// Also apply back or front camera when rotating to preserve a consistent user experience
        /// </summary>
        private void ApplyOrientation()
        {
            // Stays at 0 for any orientation not listed below, such as the plain Landscape or
            // Portrait values.
            int orientation = 0;
            //Apply rotation value to the brush to preserve aspect ratio during orientation change
            if (currentCameraLocation == CameraSensorLocation.Back)
            {

                switch (Orientation)
                {
                    case PageOrientation.LandscapeLeft:
                        orientation = 0;
                        break;
                    case PageOrientation.PortraitUp:
                        orientation = 90;
                        break;
                    case PageOrientation.LandscapeRight:
                        orientation = 180;
                        break;
                    case PageOrientation.PortraitDown:
                        orientation = 270;
                        break;
                }
            }
            else if (currentCameraLocation == CameraSensorLocation.Front)
            {
                // Front angles mirror the back ones: portrait up is 270 here against 90 for the
                // back sensor, because the front sensor faces the other way.
                switch (Orientation)
                {
                    case PageOrientation.LandscapeLeft:
                        orientation = 0;
                        break;
                    case PageOrientation.PortraitUp:
                        orientation = 270;
                        break;
                    case PageOrientation.LandscapeRight:
                        orientation = 180;
                        break;
                    case PageOrientation.PortraitDown:
                        orientation = 90;
                        break;
                }
            }
            //if the camera is changing, apply orientation on the external camera instance
            if (camera != null)
            {
                // Sets the angle stored in the encoded photo, not the preview rotation, which
                // previewTransform handles.
                camera.SetProperty(KnownCameraGeneralProperties.EncodeWithOrientation, orientation);
            }
        }

        //toggle flash on bottom left in take picture page
        private void OnChangeFlashStatus(object sender, EventArgs e)
        {
            if (camera == null)
            {
                return;
            }
            // isFlashEnabled must track the last value written to FlashMode, because each tap
            // flips it.
            if (isFlashEnabled)
            {
                camera.SetProperty(KnownCameraPhotoProperties.FlashMode, FlashState.Off);
                FlashStatus.Text = "Flash off";

                isFlashEnabled = false;
            }
            else
            {
                camera.SetProperty(KnownCameraPhotoProperties.FlashMode, FlashState.On);
                FlashStatus.Text = "Flash on";

                isFlashEnabled = true;
            }
        }

    }
}
