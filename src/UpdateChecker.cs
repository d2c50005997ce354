/*
 * Checks a server for a newer build of the running assembly and, if the user agrees, downloads it
 * to the desktop. CheckForUpdates reads a version file asynchronously through the shared
 * WebClient. OnVersionInfoRead parses that file, compares its version with the assembly's own
 * through IsNewerVersion, and asks the user. On Yes it picks a download address by UI culture and
 * starts a file download on the same client, which OnDownloadCompleted reports on. Failures are
 * shown in message boxes rather than thrown to the caller.
 */
using System.Net;
using System.Windows;
using System.Reflection;
using EldeRex;
using System.IO;
using System.Linq;
using EldeRex.Properties;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;

public sealed class UpdateChecker
{
    /// <summary>
    /// One client serves both the version-file read and the later file download, and both
    /// completion handlers are attached to it.
    /// </summary>
    private WebClient webClient;
    /// <summary>
    /// Only GetVersion and SetVersion touch this; the update check takes the current version from
    /// the executing assembly instead.
    /// </summary>
    private string version;
    /// <summary>
    /// Filled from the version file's third line onward; the culture choice in OnVersionInfoRead
    /// picks by position, so line order in that file decides which address each language gets.
    /// </summary>
    private List<string> downloadUrls = new List<string> { };

    public UpdateChecker()
    {
        webClient = new WebClient();
    }

    public string GetVersion()
    {
        return version;
    }

    public void SetVersion(string value)
    {
        version = value;
    }

    /// <summary>
    /// Compares four numeric parts in order, stopping at the first that differs: latest major 2,
    /// minor 1 against current major 2, minor 0 ties on major, then returns true on minor.
    /// </summary>
    private bool IsNewerVersion(string latestVersion, string currentVersion)
    {
        try
        {
            string[] parts = null;
            int latestMajor = 0;
            int latestMinor = 0;
            int latestBuild = 0;
            int latestRevision = 0;
            int currentMajor = 0;
            int currentMinor = 0;
            int currentBuild = 0;
            int currentRevision = 0;

            // A version with fewer than four parts, or a non-numeric part, throws here or below
            // and the catch turns it into false.
            parts = currentVersion.Split(Convert.ToChar(ResourceStrings.GetString(866960538)));
            currentMajor = int.Parse(parts[0]);
            currentMinor = int.Parse(parts[1]);
            currentBuild = int.Parse(parts[2]);
            currentRevision = int.Parse(parts[3]);

            parts = latestVersion.Split(Convert.ToChar(ResourceStrings.GetString(866960538)));
            latestMajor = int.Parse(parts[0]);
            latestMinor = int.Parse(parts[1]);
            latestBuild = int.Parse(parts[2]);
            latestRevision = int.Parse(parts[3]);

            if (latestMajor > currentMajor)
            {
                return true;
            }

            if (latestMajor < currentMajor)
            {
                return false;
            }

            if (latestMinor > currentMinor)
            {
                return true;
            }

            if (latestMinor < currentMinor)
            {
                return false;
            }

            if (latestBuild > currentBuild)
            {
                return true;
            }

            if (latestBuild < currentBuild)
            {
                return false;
            }

            if (latestRevision > currentRevision)
            {
                return true;
            }

            if (latestRevision < currentRevision)
            {
                return false;
            }

            // All four parts equal, so the same version is not treated as an update.
            return false;
        }
        catch
        {
            return false;
        }
    }

    public void CheckForUpdates()
    {
        Uri versionUri = null;

        // The setting and the resource suffix are joined as plain text, so the setting must
        // already form a valid absolute address with it.
        string versionUrl = EldeRex.Properties.Settings.Default.updateURL + ResourceStrings.GetString(866960514);
        versionUri = new Uri(versionUrl);
        if (versionUri != null)
        {
            webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(OnVersionInfoRead);
            // Returns at once; the response is handled in OnVersionInfoRead.
            webClient.OpenReadAsync(versionUri);
        }
    }

    private void OnVersionInfoRead(object sender, OpenReadCompletedEventArgs e)
    {
        Stream stream = null;
        StreamReader reader = null;
        string downloadUrl, latestVersion, currentVersion;

        latestVersion = string.Empty;
        currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        string fileName = string.Empty;
        bool isNewer = false;

        try
        {
            // Reading Result throws if the request failed, and the catch below shows the inner
            // error.
            stream = e.Result;
            reader = new StreamReader(stream);
            // Version file layout: first line is the latest version, second a path whose file name
            // names the saved download, and the rest are download addresses.
            latestVersion = reader.ReadLine();
            fileName = Path.GetFileName(reader.ReadLine());

            // ReadLine gives null at the end of the stream, which the empty check skips.
            do
            {
                string line = reader.ReadLine();
                if (!string.IsNullOrEmpty(line))
                {
                    downloadUrls.Add(line);
                }
            }
            while (!(reader.EndOfStream));

            // Closing the reader also closes the response stream; the second close in finally has
            // no further effect.
            reader.Close();

            isNewer = IsNewerVersion(latestVersion, currentVersion);

            if (isNewer)
            {
                Uri downloadUri;
                // Saves to the user's desktop under the file name taken from the version file.
                string targetPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + ResourceStrings.GetString(866960628) + fileName;
                string question = Messages.ResourceText084() + Messages.ResourceText085() + latestVersion + ResourceStrings.GetString(866960636) + Messages.ResourceText019() + currentVersion + ResourceStrings.GetString(866960636);

                // Only Yes starts a download; No and Cancel leave nothing on disk.
                if (MessageBox.Show(question, string.Empty, MessageBoxButton.YesNoCancel) == MessageBoxResult.Yes)
                {
                    // Each recognised culture maps to a fixed index, and any other culture falls
                    // back to the first address; a file with too few addresses makes ElementAt
                    // throw, which the catch reports.
                    if (Thread.CurrentThread.CurrentUICulture.Name == ResourceStrings.GetString(866960687))
                    {
                        downloadUrl = downloadUrls.ElementAt(0);
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.Name == ResourceStrings.GetString(866960848))
                    {
                        downloadUrl = downloadUrls.ElementAt(2);
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.Name == ResourceStrings.GetString(866960814))
                    {
                        downloadUrl = downloadUrls.ElementAt(3);
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.Name == ResourceStrings.GetString(866960748))
                    {
                        downloadUrl = downloadUrls.ElementAt(1);
                    }
                    else
                    {
                        downloadUrl = downloadUrls.ElementAt(0);
                    }
                    downloadUri = new Uri(downloadUrl);
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(OnDownloadCompleted);
                    // Runs in the background; OnDownloadCompleted reports the outcome.
                    webClient.DownloadFileAsync(downloadUri, targetPath);
                }
            }
            else
            {
                // Reached when the server version is the same, older, or could not be parsed.
                MessageBox.Show(Messages.ResourceText058() + ResourceStrings.GetString(866960636) + Messages.ResourceText019() + currentVersion);
            }
        }
        catch (Exception ex)
        {
            // The version file could not be read, or its download address is missing or not valid.
            MessageBox.Show((ex.InnerException ?? ex).Message);
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
            }
        }
    }

    private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // A download that failed saved no complete file.
        if (e.Error != null)
        {
            MessageBox.Show(e.Error.Message);
            return;
        }
        // The download finished without error, so the saved file is complete.
        MessageBox.Show(Messages.ResourceText021() + ResourceStrings.GetString(866960636) + Messages.ResourceText065());
    }

    private void OnDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
    {
    }
}
