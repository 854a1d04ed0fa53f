using System;
using System.Windows.Navigation;

namespace LensApp
{
    public class UriMapper : UriMapperBase
    {
        public override Uri MapUri(Uri uri)
        {
            //a launch from the lens picker opens the viewfinder
            if (uri.OriginalString.Contains("Action=ViewfinderLaunch"))
                return new Uri("/MainPage.xaml", UriKind.Relative);
            return uri;
        }
    }
}
