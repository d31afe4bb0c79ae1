using Microsoft.Web.WebView2.Core;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace SongViewer
{
    public partial class RegisterForm : Form
    {
        /// <summary>
        /// Logger named after the declaring type, here RegisterForm.
        /// </summary>
        private static readonly log4net.ILog LogThis = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType );

        /// <summary>
        /// Pre-tax unit price supplied by the caller; GST and total are derived from it in
        /// Initialize_Form.
        /// </summary>
        private decimal licenseCost = 0;
        /// <summary>
        /// License type shown on the form and sent as licenseType in the checkout payload.
        /// </summary>
        private string licenseTypeToBuy = "";
        /// <summary>
        /// Set from the create-checkout-session response; the payment-success handler uses a local
        /// session_id taken from the redirect URL instead of this field.
        /// </summary>
        private string? sessionId;
        /// <summary>
        /// While false, RegisterForm_Closing cancels every close attempt, including the title-bar
        /// close button.
        /// </summary>
        private bool canExit = false;
        /// <summary>
        /// Shape of the create-checkout-session response; it is deserialised case-insensitively, so
        /// JSON names such as sessionUrl still match.
        /// </summary>
        public class CheckoutResponse
        {
            public string SessionId { get; set; }
            public string SessionUrl { get; set; }
        }
        /// <summary>
        /// Shape of the verify/{sessionId} response; GetOrder also enables case-insensitive
        /// matching on top of these explicit names.
        /// </summary>
        public class OrderResponse
        {
            [JsonPropertyName("sessionId")]
            public string SessionId { get; set; }

            [JsonPropertyName("status")]
            public string Status { get; set; }

            [JsonPropertyName("name")]
            public string Name { get; set; }

            [JsonPropertyName("email")]
            public string Email { get; set; }

            [JsonPropertyName("licenseType")]
            public string LicenseType { get; set; }

            [JsonPropertyName("environment")]
            public string Environment { get; set; }

            /// <summary>
            /// A value System.Text.Json cannot parse as DateTime makes deserialisation throw, which
            /// GetOrder catches and turns into null.
            /// </summary>
            [JsonPropertyName("createdAt")]
            public DateTime CreatedAt { get; set; }
        }


        /// <summary>
        /// Desktop Window Manager call used only in RegisterForm_Load to colour the caption; the
        /// returned HRESULT is discarded there.
        /// </summary>
        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(
            IntPtr hwnd,
            int attr,
            ref int attrValue,
            int attrSize);


        /// <summary>
        /// price is the pre-tax amount, formatted later as currency for the current culture;
        /// lic_type is displayed and sent unchanged.
        /// </summary>
        public RegisterForm(decimal price, string lic_type)
        {
            // Controls must exist before InitializeAsync touches wvBrowser.
            InitializeComponent();
            licenseCost = price; // Cost of license
            licenseTypeToBuy = lic_type; // type of license to purchase
            // Not awaited: the constructor returns before the WebView2 core is ready.
            InitializeAsync();
        }



        /// <summary>
        /// Creates a WebView2 environment whose user-data folder is SongViewer under local
        /// application data, attaches it to wvBrowser, then blocks media capture and page
        /// permissions.
        /// </summary>
        private async void InitializeAsync()
        {
            string path = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), "SongViewer" );

            // Chromium switches that turn off WebRTC and media capture, require a user gesture for
            // autoplay and disable the permissions API.
            var options = new CoreWebView2EnvironmentOptions
            (
                additionalBrowserArguments:
                "--disable-webrtc " +
                "--disable-media-stream " +
                "--disable-features=MediaCapture,WebRtc,WebRtcHideLocalIpsWithMdns " +
                "--autoplay-policy=user-gesture-required " +
                "--disable-permissions-api"
            );

            // A null browser folder selects the installed WebView2 runtime.
            CoreWebView2Environment webView2Environment = await CoreWebView2Environment.CreateAsync( null, path, options);

            // CoreWebView2 is null until this completes; the handler and script below depend on
            // it.
            await wvBrowser.EnsureCoreWebView2Async( webView2Environment );

            // Each permission request from a page is answered with Deny, and no prompt is shown.
            wvBrowser.CoreWebView2.PermissionRequested += ( s, e ) =>
            {
                e.State = CoreWebView2PermissionState.Deny;
                e.Handled = true;
            };

            // Runs before page scripts on each new document, so getUserMedia rejects even when a
            // page calls it early.
            await wvBrowser.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync( @"
                   navigator.mediaDevices.getUserMedia = function()
            {
                return Promise.reject(new Error('Blocked'));
            };
            " );

        }



        // Get handle to parent for dialog box positioning.
        protected override void OnShown( EventArgs e )
        {
            base.OnShown( e );
            // MainForm is looked up among the open forms; if none is open, Owner becomes null.
            var parentForm = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            base.Owner = parentForm;

            // Resizes after the form is visible; the log records the result, for example DPI 144
            // logs Scale=1.50.
            ChildFormSizing.SizeChildForm( this, ChildFormSizing.ChildFormType.RegisterForm );

            LogThis.Debug( $"FORM AFTER SIZING: {GetType().Name}, " +
                $"ClientSize={ClientSize.Width}x{ClientSize.Height}, " +
                $"DPI={CurrentAutoScaleDimensions.Width}, Scale={CurrentAutoScaleDimensions.Width / 96.0:F2}" );


        }

        /// <summary>
        /// This derived function is called when the form has finished loading all its data and updating the display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegisterForm_Load(
            object? sender,
            EventArgs e )
        {
            // On Windows 11 only, the caption colour is set through DWM, with the value's size
            // passed in bytes.
            if (Utilities.win11)
            {
                // Set Colour of Title Bar
                var attribute = DWMWINDOWATTRIBUTE.DWMWA_CAPTION_COLOR;
                var resultColor = 0x00B48246;
                _ = DwmSetWindowAttribute( Handle, ( int ) attribute, ref resultColor, Marshal.SizeOf( resultColor ) );
            }

            // Fills the price labels and allows closing before the connectivity check decides what
            // stays visible.
            Initialize_Form();
            Load_Instructions();

            // When offline, only the status message remains; Checkout and every price label are
            // hidden, and canExit is already true, so the form can only be closed.
            if (!Utilities.IsInternetAvailable())
            {
                Display_Msg( "Internet is unavailable - please retry when it is.", "Red" );
                btnStart.Visible = false;
                lblStart.Visible = false;
                lblInstructions.Visible = false;
                label6.Visible = false;
                label7.Visible = false;
                label1.Visible = false;
                label2.Visible = false;
                lblLicenseType.Visible = false;
                lblPrice.Visible = false;
                lblGST.Visible = false;
                lblTotal.Visible = false;
            }

            LogThis.Debug( $"FORM: {GetType().Name}, " +
                $"ClientSize={ClientSize.Width}x{ClientSize.Height}, " +
                $"DPI={CurrentAutoScaleDimensions.Width}, Scale={CurrentAutoScaleDimensions.Width / 96.0:F2}" );

            // Connectivity is tested again here, so this result can differ from the check above.
            if (Utilities.IsInternetAvailable())
            {
                Display_Msg( "Ready to start checkout.", null );
            }

        }



        /// <summary>
        /// Event Called when the form is closing.  Closing is allowed only when canExit is set.
        /// </summary>
        /// <param name="sender">Form that has raised this event</param>
        /// <param name="e">Event arguments</param>
        private void RegisterForm_Closing(
            object? sender,
            FormClosingEventArgs e )
        {
            // e.Cancel is always the opposite of canExit, so a close request during checkout is
            // silently ignored.
            if (canExit)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }





        /// <summary>
        /// Form close button clicked.
        /// </summary>
        void CloseForm_Click(
            object? sender,
            EventArgs e )
        {
            // Passes through RegisterForm_Closing, so it does nothing while canExit is false.
            Close();
        }



        /// <summary>
        /// Initialise form to default values.
        /// </summary>
        private void Initialize_Form()
        {
            lblLicenseType.Text = licenseTypeToBuy; 
            // For a cost of 20.00 the labels read 20.00, 1.00 (5%) and 21.00 (105%), each in the
            // current culture's currency format.
            lblPrice.Text = licenseCost.ToString("C");
            lblGST.Text = (licenseCost * 0.05M).ToString("C");
            lblTotal.Text = (licenseCost * 1.05M).ToString("C");
            // The user counts as unlicensed until a purchase completes in
            // wvBrowser_NavigationStarting.
            Utilities.licensedUser = false;
            btnStart.Visible = true;
            lblStart.Visible = true;
            canExit = true;
        }



        /// <summary>
        /// Load the instructions to display on form.
        /// </summary>
        private void Load_Instructions()
        {
            // Text is built from literal sentences; lblInstructions spans two rows of tblMain
            // beside the browser.
            string sMsg = "";

            sMsg += "Checkout opens Stripe's secure payment page to enter and submit your payment details.\n\n";
            sMsg += "A new license is generated after payment. SongViewer licenses are non-transferable.\n\n";
            sMsg += "NOTE: Your antivirus may flag the embedded browser. ";
            sMsg += "Click Allow and select ‘Remember this decision’ to prevent future prompts.";

            lblInstructions.Text = sMsg;
        }



        /// <summary>
        /// Checkout button clicked.
        /// </summary>
        private void btnStart_Click(
            object sender,
            EventArgs e )
        {

            Display_Msg( "", null );
            Utilities.licensedUser = false;
            // Create_Session is async void and is not awaited, so the button is hidden and closing
            // is locked before the health check returns.
            Create_Session();
            lblStart.Visible = false;
            btnStart.Visible = false;
            // Stays false until a failure path in Create_Session or a handled redirect sets it
            // back to true.
            canExit = false;
        }


        /// <summary>
        /// Mouse entered a button.  Border appears.
        /// </summary>
        /// <param name="sender">Button control mouse has entered.</param>
        /// <param name="e"></param>
        private void button_MouseHover(
            object sender,
            EventArgs e )
        {
            // The cast assumes a PictureBox sender; these handlers are wired only to btnStart.
            PictureBox btn = ( PictureBox ) sender!;
            btn.BorderStyle = BorderStyle.Fixed3D;
        }



        /// <summary>
        /// Mouse left a button.  Border disappears.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_MouseLeave(
            object sender,
            EventArgs e )
        {
            PictureBox btn = ( PictureBox ) sender!;
            btn.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Health check, then a POST to create-checkout-session with product, license type and
        /// installation serial, then the session URL is loaded in wvBrowser. Each failure shows a
        /// red status and allows closing, but Checkout stays hidden.
        /// </summary>
        private async void Create_Session()
        {
            try
            {
                LogThis.Debug("Create_Session: Starting.");

                Display_Msg("Checking Stripe's system status...", null);
                // Pumps messages so the status text paints before the first await.
                Application.DoEvents();

                LogThis.Debug("Create_Session: Calling CheckApiHealth.");
                bool bHealth = await CheckApiHealth();
                LogThis.Debug($"Create_Session: CheckApiHealth returned {bHealth}.");

                if (!bHealth)
                {
                    LogThis.Debug("Create_Session: API health check failed.");
                    Display_Msg("Stripe Checkout is not available. Please try again later.", "Red");
                    canExit = true;
                    return;
                }

                var payload = new
                {
                    product = "SongViewer",
                    licenseType = licenseTypeToBuy,
                    installSerial = Licensing.Get_InstallationSerialNumber()
                };

                string json = JsonSerializer.Serialize(payload);

                // Disposed, along with response, when the try block exits.
                using var content = new StringContent(json, Encoding.UTF8, "application/json");

                LogThis.Debug( "Create_Session: Sending checkout request. Product=SongViewer, LicenseType=" + licenseTypeToBuy + "." );

                using var response = await ApiClient.Instance.PostAsync("create-checkout-session", content);


                LogThis.Debug($"Create_Session: Checkout response received. " +
                  $"HTTP Status={(int)response.StatusCode} ({response.StatusCode}).");


                // The body is read and logged before the status check, so failed responses are
                // logged too.
                string responseBody = await response.Content.ReadAsStringAsync();
                LogThis.Debug($"Create_Session: Checkout response body: {responseBody}");

                if (!response.IsSuccessStatusCode)
                {
                    LogThis.Debug("Create_Session: Checkout request failed.");
                    Display_Msg("Unable to start checkout. Please try again later.", "Red");
                    canExit = true;
                    return;
                }

                var options = new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                };

                var result = JsonSerializer.Deserialize<CheckoutResponse>(responseBody, options);

                // A missing SessionUrl ends the flow; a missing SessionId is only logged.
                if (result == null || string.IsNullOrWhiteSpace(result.SessionUrl))
                {
                    LogThis.Debug("Create_Session: Response deserialization failed, or SessionUrl was empty.");
                    Display_Msg("The checkout session could not be created. Please try again later.", "Red");
                    canExit = true;
                    return;
                }

                sessionId = result.SessionId;

                LogThis.Debug($"Create_Session: Checkout session created. " +
                  $"SessionId present={!string.IsNullOrWhiteSpace(sessionId)}.");

                // Navigation is asynchronous; its outcome arrives later through
                // wvBrowser_NavigationStarting.
                OpenUrl(result.SessionUrl);

                LogThis.Debug("Create_Session: Navigated to Stripe Checkout.");

                Display_Msg("Navigating to Stripe's Payment System.", null);
                await Task.Delay(2000);
                Display_Msg("", null);
            }
            catch (Exception ex)
            {
                LogThis.Error( "Create_Session: Unexpected exception.", ex );

                Display_Msg( "An error occurred while starting checkout. Please try again.", "Red" );
                canExit = true;
            }
        }


        /// <summary>
        /// Returns true only if status, stripe.mode and stripe.configured are present, configured
        /// is true, mode is TEST when Utilities.debugMode is set or LIVE otherwise, and status is
        /// "ok". For example, {"status":"ok","stripe":{"mode":"LIVE","configured":true}} passes
        /// only when debugMode is false.
        /// </summary>
        private async Task<bool> CheckApiHealth()
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, "health");
                var response = await ApiClient.Instance.SendAsync(request);

                if (!response.IsSuccessStatusCode)
                    return false;

                var json = await response.Content.ReadAsStringAsync();

                JsonElement root;
                try
                {
                    root = JsonSerializer.Deserialize<JsonElement>(json);
                }
                catch
                {
                    LogThis.Debug("Invalid json received from server.");
                    return false;
                }

                // Missing keys fail the check; GetString and GetBoolean throw on values of the
                // wrong JSON type, and the outer catch turns that into false.
                if (!root.TryGetProperty("status", out var status) ||
                    !root.TryGetProperty("stripe", out var stripe) ||
                    !stripe.TryGetProperty("mode", out var modeElement))
                {
                    LogThis.Debug("Health api return unexpected response.");
                    return false;
                }

                string overallStatus = status.GetString();
                string mode = modeElement.GetString();

                if (!stripe.TryGetProperty("configured", out var configuredElement))
                {
                    LogThis.Debug("Stripe configuration is missing.");
                    return false;
                }

                bool configured = configuredElement.GetBoolean();

                if (!configured)
                {
                    LogThis.Debug("Stripe is not configured on server.");
                    return false;
                }

                if (Utilities.debugMode && mode != "TEST")
                {
                    LogThis.Debug("⚠ App is in DEBUG mode but API is not in TEST mode. Aborting checkout.");
                    return false;
                }

                if (!Utilities.debugMode && mode != "LIVE")
                {
                    LogThis.Debug("⚠ App is in LIVE mode but API is not in LIVE mode. Aborting checkout.");
                    return false;
                }

                LogThis.Debug($"debugMode: {Utilities.debugMode.ToString()} | Health OK | Mode: {mode} | Configured: {configured}");

                // Adds the modes to the title bar; each further health check appends them again.
                this.Text = this.Text + "    debugMode: " + Utilities.debugMode.ToString() + " | ApiMode: " + mode;

                // A case-sensitive comparison, so "OK" fails.
                return overallStatus == "ok";
            }
            catch (Exception ex)
            {
                LogThis.Debug( "Health check failed: " + ex.Message );
                // Create_Session then replaces this message with its own failure message.
                Display_Msg("Unable to reach Stripe's web server.", "Red");
                return false;
            }
        }



        /// <summary>
        /// POSTs {"serialNumber": ...} to order/{sessionId}/serial-number; returns false on a
        /// non-success status or any exception, never throwing.
        /// </summary>
        private async Task<bool> UpdateOrderSerialNumber( string sessionId, string serialNumber )
        {
 
            try
            {
                var payload = new
                {
                    serialNumber = serialNumber
                };

                var json = JsonSerializer.Serialize( payload );

                var content = new StringContent( json, Encoding.UTF8, "application/json" );

                var response = await ApiClient.Instance.PostAsync(
                    $"order/{sessionId}/serial-number", content );

                if (!response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();

                    LogThis.Debug( $"Unable to update order serial number. " +
                                   $"Status: {( int ) response.StatusCode}, " +
                                   $"Response: {responseBody}" );

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogThis.Debug( "Exception updating order serial number: " + ex.Message );
                return false;
            }
        }

        /// <summary>
        /// Returns null for a blank id, a non-success status, a JSON null body or any exception;
        /// status and body go to the console.
        /// </summary>
        private async Task<OrderResponse?> GetOrder( string sessionId )
        {
            if (string.IsNullOrWhiteSpace( sessionId ))
                return null;

            try
            {
                var response = await ApiClient.Instance.GetAsync( $"verify/{sessionId}" );

                var json = await response.Content.ReadAsStringAsync();

                Console.WriteLine( $"Status: {response.StatusCode}" );
                Console.WriteLine( json );

                if (!response.IsSuccessStatusCode)
                    return null;

                var order = JsonSerializer.Deserialize<OrderResponse>( json,
                    new JsonSerializerOptions
                    {
                        PropertyNameCaseInsensitive = true
                    } );

                return order;
            }
            catch (Exception ex)
            {
                Console.WriteLine( "Verify error: " + ex.Message );
                return null;
            }
        }


        private void OpenUrl( string url )
        {
            // An invalid URL string throws UriFormatException from the Uri constructor.
            wvBrowser.Source = new Uri( url );
        }


        private string? GetSessionIdFromUri( string uri )
        {
            var customUri = new Uri( uri );
            var query = HttpUtility.ParseQueryString( customUri.Query );
            return query[ "session_id" ];
        }


        private async void wvBrowser_NavigationStarting(
            object? sender,
            CoreWebView2NavigationStartingEventArgs e )
        {
            string url = e.Uri;

            Console.WriteLine( "NAV: " + url );

            if (url.StartsWith( "songviewer://payment-success" ))
            {
                // Cancelled so WebView2 does not try to open the custom scheme.
                e.Cancel = true;

                Display_Msg( "Payment has been confirmed. Retrieving your license.", null );

                var sessionId = GetSessionIdFromUri( url );
                var order = await GetOrder( sessionId );

                // Anything other than the exact status "success" counts as unverified.
                if (order == null || order.Status != "success")
                {
                    Display_Msg( "Unable to verify payment.", "Red" );
                    canExit = true;
                    return;
                }

                string serialNumber;
                try
                {
                    // The payment has already gone through here, so a failure points the user to
                    // Support.
                    serialNumber = await Licensing.Create_License(
                        order.LicenseType,
                        order.Email,
                        order.Name
                    );
                }
                catch (Exception ex)
                {
                    LogThis.Error( "License creation failed after a confirmed payment.", ex );
                    Display_Msg( "Payment was confirmed, but the license could not be created. Please contact Support.", "Red" );
                    canExit = true;
                    return;
                }

                // A failure to record the serial on the order is only logged; the license still
                // counts as active.
                bool updated = await UpdateOrderSerialNumber( sessionId, serialNumber );
                if (updated == false)
                {
                    LogThis.Debug( "License created, but Order SerialNumber could not be updated." );
                }

                // Checkout stays hidden, so no second purchase can start from this form.
                Utilities.licensedUser = true;
                canExit = true;
                Display_Msg( "Your license is active. You may close this window.", null );
                return;
            }

            // Ordinary web pages with these paths load with no change in status.
            if (url.Contains( "/success" ))
            {
                // Ignore redirect to the success page
                return;
            }

            if (url.Contains( "/cancel" ))
            {
                // Ignore redirect to the cancel page
                return;
            }

            // Closing is allowed again, but the Checkout button stays hidden.
            if (url.StartsWith( "songviewer://payment-cancelled" ))
            {
                e.Cancel = true;

                Display_Msg("Payment was cancelled.  No license has been issued.", "Red");
                canExit = true;
            }
        }




        /// <summary>
        /// Show user a message.
        /// </summary>
        /// <param name="msg">Message to be displayed.</param>
        /// <param name="colour">Colour of displayed message.</param>
        private void Display_Msg(
            string msg,
            string? colour = null )
        {
            // Only the exact string "Red" highlights; null or any other value gives a transparent
            // background.
            if (colour == "Red")
            {
                lblStatus.BackColor = Color.Red;
            }
            else
            {
                lblStatus.BackColor = Color.Transparent;
            }

            lblStatus.ForeColor = Color.White;
            lblStatus.Text = msg;
            return;
        }

    } // End of Class
}
