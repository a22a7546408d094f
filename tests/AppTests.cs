/*
 * Tests the main page by playing the web engine by hand. Each test gets a new App, its
 * NavigationPage's current page and that page's WebView named "webView". Navigated sets CanGoBack
 * and then raises Navigated with a result. Tap raises Clicked on a named button. Shown reads the
 * visibility of the error panel, the web view and Back as one tuple. The facts then check how the
 * page reacts.
 */
using Xamarin.Forms;
using Xunit;

public class AppTests
{
	readonly NavigationPage navigation;
	readonly Fennotro.MainPage page;
	readonly WebView webView;

	public AppTests()
	{
		// Installs the platform services before App builds any page.
		Platform.Init();
		navigation = (NavigationPage)new Fennotro.App().MainPage;
		page = Assert.IsType<Fennotro.MainPage>(navigation.CurrentPage);
		webView = page.FindByName<WebView>("webView");
	}

	void Navigated(WebNavigationResult result, bool canGoBack)
	{
		((IWebViewController)webView).CanGoBack = canGoBack;
		webView.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, "", result));
	}

	void Tap(string name) => page.FindByName<Button>(name).SendClicked();

	static string Url(WebView view) => ((UrlWebViewSource)view.Source).Url;

	(bool, bool, bool) Shown() => (page.FindByName<View>("ErrorLayout").IsVisible, webView.IsVisible, page.FindByName<View>("Back").IsVisible);

	[Fact]
	public void StartShowsThePortalWithoutBar()
	{
		Assert.False(NavigationPage.GetHasNavigationBar(page));
		Assert.Equal("http://webapp.example/portal_dev/", Url(webView));
	}

	[Fact]
	public void FailureShowsThePanelAndSuccessHidesIt()
	{
		// Tuples read (error panel, web view, Back). A failure hides the web view and shows the
		// panel, while Back follows CanGoBack.
		Navigated(WebNavigationResult.Failure, false);
		Assert.Equal((true, false, false), Shown());
		Navigated(WebNavigationResult.Failure, true);
		Assert.Equal((true, false, true), Shown());
		Navigated(WebNavigationResult.Success, true);
		Assert.Equal((false, true, true), Shown());
	}

	[Fact]
	public void RefreshAssignsTheSameAddressAgain()
	{
		Navigated(WebNavigationResult.Failure, false);
		var source = webView.Source;
		Tap("Refresh");
		Assert.Equal((false, true, false), Shown());
		// Refresh must put in a new source object carrying the same address; putting back the old
		// one would not satisfy this check.
		Assert.NotSame(source, webView.Source);
		Assert.Equal("http://webapp.example/portal_dev/", Url(webView));
	}

	[Fact]
	public void BackGoesBackOnlyWithHistory()
	{
		var requests = 0;
		webView.GoBackRequested += (sender, e) => requests++;
		Navigated(WebNavigationResult.Failure, false);
		Tap("Back");
		// With CanGoBack false, Back raises no GoBackRequested and the panel stays up.
		Assert.Equal(0, requests);
		Assert.Equal((true, false, false), Shown());
		Navigated(WebNavigationResult.Failure, true);
		Tap("Back");
		Assert.Equal(1, requests);
		// With history, one tap raises one back request and hides the panel again.
		Assert.Equal((false, true, true), Shown());
	}

	[Fact]
	public void PdfLinkOpensTheViewer()
	{
		var link = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, "http://webapp.example/a.html");
		webView.SendNavigating(link);
		// An ordinary page link is let through, and nothing is pushed.
		Assert.False(link.Cancel);
		Assert.Same(page, navigation.CurrentPage);
		var pdf = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, "http://webapp.example/get?id=7&name=نشرة 1.pdf");
		webView.SendNavigating(pdf);
		// This address ends in .pdf after its query, so the WebView's own navigation is cancelled
		// and pdfPage is pushed instead.
		Assert.True(pdf.Cancel);
		var viewer = Assert.IsType<Fennotro.pdfPage>(navigation.CurrentPage);
		// The pdf address goes into the viewer's url parameter percent-encoded. ':' becomes %3A,
		// '/' becomes %2F, '?' becomes %3F, '&' becomes %26 and the space becomes %20. The Arabic
		// letters become their UTF-8 bytes.
		Assert.Equal("https://drive.google.com/viewerng/viewer?embedded=true&url=http%3A%2F%2Fwebapp.example%2Fget%3Fid%3D7%26name%3D%D9%86%D8%B4%D8%B1%D8%A9%201.pdf", Url(viewer.FindByName<WebView>("webView")));
	}
}
