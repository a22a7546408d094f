/*
 * Page whose web view loads the single URL passed to its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fennotro
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class pdfPage : ContentPage
	{	
		public pdfPage(string url)
		{
			InitializeComponent ();
			webView.Source = url;
		}
	}
}
