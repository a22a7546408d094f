/*
 * Adds two bindable properties to the web view, a string Uri and a bool IsPdf. Each is stored
 * through its BindableProperty, so it can be data-bound, and both default to null and false.
 */
using System;

using Xamarin.Forms;

namespace Fennotro
{
	public class MyWebView:WebView
	{
		public static readonly BindableProperty UriProperty =
			BindableProperty.Create(nameof(Uri), typeof(string), typeof(MyWebView), default(string));
		public string Uri
		{
			get { return (string)GetValue (UriProperty); }
			set { SetValue (UriProperty, value); }
		}


		public static readonly BindableProperty IsPdfProperty =
			BindableProperty.Create(nameof(IsPdf), typeof(bool), typeof(MyWebView), default(bool));
		public bool IsPdf
		{
			get { return (bool)GetValue (IsPdfProperty); }
			set { SetValue (IsPdfProperty, value); }
		}
	}

}
