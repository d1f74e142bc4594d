namespace TrackPLAN.BusinessComponents.Net
{
    using System.Windows.Forms;
    using System.Xml;
    using TrackPLAN.BusinessComponents.Helpers;

    /// <summary>
    /// Provides functions of the #Check for update# command.
    /// </summary>
    internal class CheckForUpdateBusComp
    {
        /// <summary>
        /// The user agent to identify the application.
        /// </summary>
        private const string AppUserAgent = "TrackPLAN update process";

        /// <summary>
        /// The XML node code for TrackPLAN update content.
        /// </summary>
        private const string NodeCodeUpdate = "update";

        /// <summary>
        /// The XML node code for product update content.
        /// </summary>
        private const string NodeCodeProduct = "product";

        /// <summary>
        /// The XML attribute code for the product version.
        /// </summary>
        private const string AttrCodeVersion = "version";

        /// <summary>
        /// The code of the main form.
        /// </summary>
        private const string MainFormName = "MainForm";

        /// <summary>
        /// The error code for a web exception.
        /// </summary>
        private const string CheckUpdateError = "checkupdate_error";

        /// <summary>
        /// The failed code for a empty check.
        /// </summary>
        private const string CheckUpdateFailed = "checkupdate_failed";

        /// <summary>
        /// The avail code for a new update available.
        /// </summary>
        private const string CheckUpdateAvail = "checkupdate_avail";

        /// <summary>
        /// The uptodate code for no new update available.
        /// </summary>
        private const string CheckUpdateUpToDate = "checkupdate_uptodate";

        /// <summary>
        /// Checks that the current version of the software is the last one available.
        /// </summary>
        public void CheckForUpdate()
        {
            // Any exception from the download, the XML parsing or the message lookup ends here
            // with the error message, so nothing propagates to the caller.
            try
            {
                string data = WebHelper.DownloadString(BuildUrl(), AppUserAgent);

                // A null or empty response shows the failed message and is never parsed.
                if (string.IsNullOrEmpty(data))
                {
                    string msgFailed = InterfaceHelper.GetString(MainFormName, CheckUpdateFailed);
                    MessageBox.Show(msgFailed, "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    XmlDocument xDoc = new XmlDocument();
                    // Malformed content makes LoadXml throw, and that is reported by the catch
                    // block below.
                    xDoc.LoadXml(data);
                    ManageXmlContent(xDoc);
                }
            }
            catch
            {
                string msgError = InterfaceHelper.GetString(MainFormName, CheckUpdateError);
                MessageBox.Show(msgError, "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Manage the content of the XML response from the web server.
        /// </summary>
        /// <param name="xDoc">The XML document.</param>
        private void ManageXmlContent(XmlDocument xDoc)
        {
            string updtVersion = XmlHelper.GetValue(xDoc, XmlHelper.GetPath(NodeCodeUpdate, NodeCodeProduct, AttrCodeVersion), string.Empty);
            string currentVersion = Application.ProductVersion;

            // A response without a version is an empty answer. Only a higher version than the
            // installed one counts as an update being available; build metadata after a '+' takes
            // no part in the order.
            if (string.IsNullOrEmpty(updtVersion))
            {
                MessageBox.Show(InterfaceHelper.GetString(MainFormName, CheckUpdateFailed), "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (new System.Version(updtVersion.Split('+')[0]) > new System.Version(currentVersion.Split('+')[0]))
            {
                string msgAvail = InterfaceHelper.GetString(MainFormName, CheckUpdateAvail);
                // The localized text takes the remote version as its {0} placeholder.
                msgAvail = string.Format(msgAvail, updtVersion);
                MessageBox.Show(msgAvail, "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string msgUpToDate = InterfaceHelper.GetString(MainFormName, CheckUpdateUpToDate);
                msgUpToDate = string.Format(msgUpToDate, currentVersion);
                MessageBox.Show(msgUpToDate, "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the URL of the web server with parameter values.
        /// </summary>
        /// <returns>The URL to call.</returns>
        private string BuildUrl()
        {
            string url = Properties.Settings.Default.UpdateUrl;

            string actKey = LicenceHelper.GetActivationKey();
            // The activation key is added as a query parameter only when one exists. Otherwise the
            // bare service URL is called.
            if (!string.IsNullOrEmpty(actKey)) { url += "?key=" + actKey; }

            return url;
        }
    }
}
