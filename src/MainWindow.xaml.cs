/*
 * Downloads one YouTube video to the desktop as an MP4 on a button click. The handler fetches the
 * video's metadata, builds a file name from its title, then downloads and converts the video while
 * a progress callback updates the bar and percentage text.
 */
using System;
using System.IO;
using System.Windows;
using YoutubeExplode;
using YoutubeExplode.Converter;

namespace Youbube;

public partial class MainWindow : Window
{
public MainWindow()
{
InitializeComponent();
StatusText.Text = "Ready to download YouTube videos!\nPaste URL above and click Download.";
}

private async void DownloadButton_Click(object sender, RoutedEventArgs e)
{
string videoUrl = UrlTextBox.Text.Trim();

if (string.IsNullOrEmpty(videoUrl))
{
StatusText.Text = "⚠️ Please enter a YouTube video URL!";
return;
}

try
{
DownloadButton.IsEnabled = false;
StatusText.Text = "⏳ Preparing download...";
DownloadProgress.Value = 0;

var youtube = new YoutubeClient();
var video = await youtube.Videos.GetAsync(videoUrl);

// Splitting on invalid file-name characters and joining with underscores replaces each one, so
// "A/B: C" becomes "A_B_ C".
string safeTitle = string.Join("_", video.Title.Split(Path.GetInvalidFileNameChars()));
string outputPath = Path.Combine(
Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
safeTitle + ".mp4"
);

StatusText.Text = $"📥 Downloading: {video.Title}...\n\nPlease wait...";

var progress = new Progress<double>(p =>
{
DownloadProgress.Value = p * 100;
ProgressText.Text = $"{Math.Round(p * 100)}%";
});

await youtube.Videos.DownloadAsync(
videoUrl,
outputPath,
o => o
.SetContainer("mp4")
.SetPreset(ConversionPreset.UltraFast),
progress
);

StatusText.Text = $"✅ Download complete!\n\nVideo saved to:\n{outputPath}";
}
catch (Exception ex)
{
StatusText.Text = $"❌ Error: {ex.Message}\n\nTry again or check the URL.";
}
finally
{
// Runs after success and failure alike, so the button is re-enabled after any error.
DownloadButton.IsEnabled = true;
}
}
}
