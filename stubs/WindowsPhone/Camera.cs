// Stand-in for the phone's camera (Windows.Phone.Media.Capture and the types it uses): each sensor offers
// sizes and a rotation that the host may set, keeps what is set on it and writes the scene into each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Phone.Media.Capture
{
    public enum CameraSensorLocation { Back, Front }

    public enum FlashState { Off, On }

    public static class KnownCameraGeneralProperties
    {
        /// <summary>
        /// A fresh Guid is made on each run here, whereas the platform's camera property IDs are
        /// fixed values.
        /// </summary>
        public static Guid EncodeWithOrientation { get; } = Guid.NewGuid();
    }

    public static class KnownCameraPhotoProperties
    {
        public static Guid FlashMode { get; } = Guid.NewGuid();
    }

    // What a sensor offers; the host may change it.
    public class CameraSensor
    {
        public List<Size> Resolutions { get; set; }

        public double Rotation { get; set; }
    }

    public class PhotoCaptureDevice : IDisposable
    {
        public static readonly Dictionary<CameraSensorLocation, CameraSensor> Sensors = new Dictionary<CameraSensorLocation, CameraSensor>
        {
            [CameraSensorLocation.Back] = new CameraSensor { Resolutions = new List<Size> { new Size(1280, 720), new Size(640, 480) }, Rotation = 90 }
        };

        readonly Dictionary<Guid, object> properties = new Dictionary<Guid, object>();

        PhotoCaptureDevice(CameraSensorLocation sensor, Size resolution)
        {
            SensorLocation = sensor;
            CaptureResolution = resolution;
        }

        // What the cameras see; each captured frame gets these bytes.
        public static byte[] Scene { get; set; } = new byte[0];

        public CameraSensorLocation SensorLocation { get; }

        public Size CaptureResolution { get; }

        public bool IsOpen { get; private set; } = true;

        public double SensorRotationInDegrees => Sensors[SensorLocation].Rotation;

        public static IReadOnlyList<Size> GetAvailableCaptureResolutions(CameraSensorLocation sensor)
        {
            return Sensors[sensor].Resolutions;
        }

        public static Task<PhotoCaptureDevice> OpenAsync(CameraSensorLocation sensor, Size initialResolution)
        {
            // The platform opens the camera hardware asynchronously; here a device is made at
            // once, in an already completed task, with no check that the size is among those
            // offered.
            return Task.FromResult(new PhotoCaptureDevice(sensor, initialResolution));
        }

        public void SetProperty(Guid propertyId, object value)
        {
            CheckOpen();
            properties[propertyId] = value;
        }

        public object GetProperty(Guid propertyId)
        {
            CheckOpen();
            return properties.TryGetValue(propertyId, out object value) ? value : null;
        }

        public CameraCaptureSequence CreateCaptureSequence(uint numberOfFrames)
        {
            CheckOpen();
            return new CameraCaptureSequence(this, numberOfFrames);
        }

        public Task PrepareCaptureSequenceAsync(CameraCaptureSequence sequence)
        {
            CheckOpen();
            return Task.CompletedTask;
        }

        public Task FocusAsync()
        {
            CheckOpen();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            IsOpen = false;
        }

        internal void CheckOpen()
        {
            ObjectDisposedException.ThrowIf(!IsOpen, this);
        }
    }

    public class CameraCaptureSequence
    {
        readonly PhotoCaptureDevice device;

        internal CameraCaptureSequence(PhotoCaptureDevice device, uint numberOfFrames)
        {
            this.device = device;
            Frames = Enumerable.Range(0, (int)numberOfFrames).Select(i => new CameraCaptureFrame()).ToList();
        }

        public IReadOnlyList<CameraCaptureFrame> Frames { get; }

        public Task StartCaptureAsync()
        {
            device.CheckOpen();
            // Each frame gets the Scene bytes instead of a photo taken by the sensor, as the
            // platform would give; a frame whose CaptureStream was not set through AsOutputStream
            // fails on this cast.
            foreach (CameraCaptureFrame frame in Frames)
                ((OutputStream)frame.CaptureStream).Stream.Write(PhotoCaptureDevice.Scene);
            return Task.CompletedTask;
        }
    }

    public class CameraCaptureFrame
    {
        public IOutputStream CaptureStream { get; set; }
    }
}

namespace Windows.Foundation
{
    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }
}

namespace Windows.Storage.Streams
{
    public interface IOutputStream
    {
    }
}

namespace System.IO
{
    public static class WindowsRuntimeStreamExtensions
    {
        public static IOutputStream AsOutputStream(this Stream stream)
        {
            return new OutputStream { Stream = stream };
        }
    }

    class OutputStream : IOutputStream
    {
        internal Stream Stream;
    }
}

namespace Microsoft.Devices
{
    public static class CameraVideoBrushExtensions
    {
        // The brush then shows that camera.
        public static void SetSource(this VideoBrush brush, object source)
        {
            brush.Source = source;
        }
    }
}
