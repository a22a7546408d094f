// A stand-in for the phone's Xamarin.Forms platform: it installs what Forms.Init would. Not part of the app.
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public class Platform : IPlatformServices, ISystemResourcesProvider
{
	public static void Init()
	{
		var platform = new Platform();
		Device.PlatformServices = platform;
		DependencyService.RegisterSingleton<ISystemResourcesProvider>(platform);
	}

	public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
	/// <summary>
	/// Runs the action at once on the calling thread, unlike Xamarin.Forms platforms, which queue
	/// it for the UI thread.
	/// </summary>
	public void BeginInvokeOnMainThread(Action action) => action();
	public bool IsInvokeRequired => false;
	public string RuntimePlatform => "Stand-in";
	public OSAppTheme RequestedTheme => OSAppTheme.Light;
	public IResourceDictionary GetSystemResources() => new ResourceDictionary();

	static Exception No => new NotSupportedException();
	public Ticker CreateTicker() => throw No;
	public string GetHash(string s) => throw No;
	public string GetMD5Hash(string s) => throw No;
	public double GetNamedSize(NamedSize s, Type t, bool o) => throw No;
	public Color GetNamedColor(string s) => throw No;
	public Task<Stream> GetStreamAsync(Uri u, CancellationToken c) => throw No;
	public IIsolatedStorageFile GetUserStoreForApplication() => throw No;
	public void OpenUriAction(Uri u) => throw No;
	public void StartTimer(TimeSpan t, Func<bool> f) => throw No;
	public void QuitApplication() => throw No;
	public SizeRequest GetNativeSize(VisualElement v, double w, double h) => throw No;
}
