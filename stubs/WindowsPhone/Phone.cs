// Stand-in for the phone's own app layer (Microsoft.Phone): the frame with what the host delivers to it
// (turns, the Back key, a fast resume), the page with its orientation, the lifetime service and device info.
using System;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    [Flags]
    public enum PageOrientation
    {
        None = 0,
        Portrait = 1,
        Landscape = 2,
        PortraitUp = 5,
        PortraitDown = 9,
        LandscapeLeft = 18,
        LandscapeRight = 34
    }

    public enum SupportedPageOrientation { Portrait = 1, Landscape = 2, PortraitOrLandscape = 3 }

    public class OrientationChangedEventArgs : EventArgs
    {
        internal OrientationChangedEventArgs(PageOrientation orientation)
        {
            Orientation = orientation;
        }

        public PageOrientation Orientation { get; }
    }

    public class PhoneApplicationPage : Page
    {
        public PageOrientation Orientation { get; set; }

        public SupportedPageOrientation SupportedOrientations { get; set; } = SupportedPageOrientation.Portrait;

        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
        {
        }

        internal void Turn(PageOrientation orientation)
        {
            // The page's Orientation is never updated here and no OrientationChanged event is
            // raised, so this compares against whatever the app last set; the platform keeps
            // Orientation in step with the phone and raises the event.
            if (orientation != Orientation && ((int)orientation & (int)SupportedOrientations) != 0)
                OnOrientationChanged(new OrientationChangedEventArgs(orientation));
        }
    }

    public class PhoneApplicationFrame : Frame
    {
        // How the phone is held.
        public PageOrientation Orientation { get; private set; } = PageOrientation.PortraitUp;

        public JournalEntry RemoveBackEntry()
        {
            return BackStack.Count == 0 ? null : BackStack.Pop();
        }

        internal override void Arrive(Page page)
        {
            (page as PhoneApplicationPage)?.Turn(Orientation);
        }

        // The host turns the phone.
        public void Turn(PageOrientation orientation)
        {
            Orientation = orientation;
            (Content as PhoneApplicationPage)?.Turn(orientation);
        }

        // The host presses Back; false when that closed the app.
        public bool PressBack()
        {
            if (BackStack.Count > 0)
            {
                GoBack();
                return true;
            }
            ((Page)Content).NavigatingFrom(new NavigatingCancelEventArgs());
            PhoneApplicationService.Current.OnClosing();
            return false;
        }

        // The user left with Start, then tapped the tile, which starts the page at startUri.
        public void FastResume(Uri startUri)
        {
            ((Page)Content).NavigatingFrom(new NavigatingCancelEventArgs());
            PhoneApplicationService.Current.OnDeactivatedAndActivated();
            Show(CurrentSource, (Page)Content, NavigationMode.Reset);
            Navigate(startUri);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        // The host launches the app.
        public void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());

        internal void OnDeactivatedAndActivated()
        {
            Deactivated?.Invoke(this, new DeactivatedEventArgs());
            Activated?.Invoke(this, new ActivatedEventArgs());
        }
    }
}
