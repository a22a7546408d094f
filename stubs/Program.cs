// A stand-in for the phone, not part of the app: it plays the web engine and the screen.
using Xamarin.Forms;

class Program
{
	static HttpClient http = new();
	static Dictionary<WebView, List<string>> histories = new();
	static Dictionary<WebView, (WebViewSource Source, WebNavigationResult Result)> loads = new();

	static void Main()
	{
		Platform.Init();
		var navigation = (NavigationPage)new Fennotro.App().MainPage;
		for (var line = ""; line != null; line = Console.ReadLine())
		{
			var page = navigation.CurrentPage;
			if (line.Contains("://"))
				Load(page.FindByName<WebView>("webView"), line);
			else if (page.FindByName(line) is Button button && Shown(button))
				button.SendClicked();
			page = navigation.CurrentPage;
			var view = page.FindByName<WebView>("webView");
			if (histories.TryAdd(view, new()))
				view.GoBackRequested += (sender, e) =>
				{
					histories[view].RemoveAt(histories[view].Count - 1);
					Load(view, histories[view].Last());
				};
			// Load each Source the app assigns.
			if (loads.GetValueOrDefault(view).Source != view.Source)
				Load(view, Url(view));
			Console.WriteLine($"{page.GetType().Name} '{page.Title}', bar shown: {NavigationPage.GetHasNavigationBar(page)}");
			foreach (var shown in page.Descendants().OfType<Button>().Where(Shown))
				Console.WriteLine($"[{shown.Text}]");
			if (Shown(view))
				Console.WriteLine($"{Url(view)} {loads[view].Result}");
		}
	}

	static string Url(WebView view) => ((UrlWebViewSource)view.Source).Url;

	static bool Shown(Element element) => element == null || (element as VisualElement)?.IsVisible != false && Shown(element.Parent);

	static void Load(WebView view, string url)
	{
		var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, view.Source, url);
		view.SendNavigating(navigating);
		if (navigating.Cancel)
			return;
		var history = histories[view];
		if (history.LastOrDefault() != url)
			history.Add(url);
		((IWebViewController)view).CanGoBack = history.Count > 1;
		if (Url(view) != url)
			view.Source = url;
		// Blocks until the fetch ends, so Navigated is raised before Load returns, unlike a device
		// WebView, which loads in the background.
		var fetched = http.GetAsync(url).ContinueWith(task => task.IsCompletedSuccessfully && task.Result.IsSuccessStatusCode).Result;
		loads[view] = (view.Source, fetched ? WebNavigationResult.Success : WebNavigationResult.Failure);
		view.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, view.Source, url, loads[view].Result));
	}
}
