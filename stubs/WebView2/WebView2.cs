// Stand-in for Microsoft.Web.WebView2 (its control needs the Edge WebView2 runtime, which exists only on Windows):
// a plain control, no browser. Setting Source raises NavigationStarting with that address and honours Cancel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2PermissionState
    {
        Default,
        Allow,
        Deny
    }

    public class CoreWebView2EnvironmentOptions
    {
        public CoreWebView2EnvironmentOptions(string additionalBrowserArguments = null)
        {
        }
    }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// Returns an empty environment at once, ignoring its arguments; WebView2's real call fails
        /// without the runtime.
        /// </summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2PermissionRequestedEventArgs : EventArgs
    {
        public CoreWebView2PermissionState State { get; set; }

        public bool Handled { get; set; }
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public CoreWebView2NavigationStartingEventArgs(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; }

        public bool Cancel { get; set; }
    }

    public class CoreWebView2
    {
        public event EventHandler<CoreWebView2PermissionRequestedEventArgs> PermissionRequested;

        /// <summary>
        /// The script never runs here; only a new GUID comes back as its id.
        /// </summary>
        public Task<string> AddScriptToExecuteOnDocumentCreatedAsync(string javaScript)
        {
            return Task.FromResult(Guid.NewGuid().ToString());
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private Uri _source;

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public bool AllowExternalDrop { get; set; }

        public object CreationProperties { get; set; }

        public Color DefaultBackgroundColor { get; set; }

        public double ZoomFactor { get; set; }

        public Uri Source
        {
            get => _source;
            set
            {
                var args = new CoreWebView2NavigationStartingEventArgs(value.OriginalString);
                NavigationStarting?.Invoke(this, args);
                if (!args.Cancel)
                {
                    _source = value;
                }
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            // Creates only the object, ignoring the environment, where WebView2 starts a browser
            // process.
            CoreWebView2 ??= new CoreWebView2();
            return Task.CompletedTask;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
