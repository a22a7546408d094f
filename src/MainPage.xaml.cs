/*
 * Shows a full-screen web view on a fixed start URL and swaps in an error layout whenever a
 * navigation fails. Links ending in .pdf open on a separate pushed page through an external viewer
 * URL. The Refresh and Back buttons hide the error layout again before they reload or go back.
 */
using System;
using Xamarin.Forms;

namespace Fennotro
{

    public partial class MainPage : ContentPage
    {
        string url = "http://webapp.example/portal_dev/";
        public MainPage()
        {
            InitializeComponent();


            NavigationPage.SetHasNavigationBar(this, false);
            webView.Source = url;

        }

        void webView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            if (e.Result != WebNavigationResult.Success)
            {
                ErrorLayout.IsVisible = true;
                webView.IsVisible = false;
                // Back is shown only when the web view's history has a page to return to.
                Back.IsVisible = webView.CanGoBack;
            }
            else
            {
                ErrorLayout.IsVisible = false;
                webView.IsVisible = true;
            }
        }
        async void webView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // The match is case-sensitive, so a link ending in .PDF still loads in this view.
            if (e.Url.EndsWith(".pdf"))
            {
                e.Cancel = true;
                // The PDF address is escaped so it stays a single query parameter value.
                await Navigation.PushAsync(new pdfPage("https://drive.google.com/viewerng/viewer?embedded=true&url=" + Uri.EscapeDataString(e.Url)));
            }
        }
        void Refresh_Clicked(object sender, EventArgs e)
        {
            try
            {
                ErrorLayout.IsVisible = false;
                webView.IsVisible = true;
                // Setting the current URL as the source again makes the web view load it again.
                webView.Source = ((UrlWebViewSource)webView.Source).Url;
            }
            catch (Exception) { }

        }

        void Back_Clicked(object sender, EventArgs e)
        {
            if (webView.CanGoBack)
            {
                ErrorLayout.IsVisible = false;
                webView.IsVisible = true;
                webView.GoBack();

            }
        }
    }
}
