/*
 * On each navigation to the page, decodes App.CapturedImage into a new BitmapImage and shows it in
 * PreviewImage.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;

namespace LensApp
{
    public partial class Preview : PhoneApplicationPage
    {
        public Preview()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            //show the picture that the viewfinder captured into App.CapturedImage
            BitmapImage picture = new BitmapImage();
            // This reads from the stream's current position, so the captured stream must stand at
            // 0.
            picture.SetSource((Application.Current as App).CapturedImage);
            PreviewImage.Source = picture;
        }
    }
}
