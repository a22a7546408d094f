/*
 * Starts on MainPage inside a NavigationPage that later pages are pushed onto.
 */
using Xamarin.Forms;

namespace Fennotro
{
	public class App : Application
	{
		public App()
		{
			MainPage = new NavigationPage(new MainPage());
		}
	}
}
