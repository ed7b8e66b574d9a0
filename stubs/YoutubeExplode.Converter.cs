// Stand-in for the YoutubeExplode.Converter package, which the package registry here does not serve.
// It holds only what MainWindow calls: it downloads the best video-only and audio-only streams with
// YoutubeExplode and joins them into one file with the ffmpeg program (on PATH or beside the program).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using YoutubeExplode.Videos;
using YoutubeExplode.Videos.Streams;

namespace YoutubeExplode.Converter;

public enum ConversionPreset
{
    UltraFast
}

public class ConversionRequestBuilder
{
    internal string Container = "mp4";
    internal ConversionPreset Preset = ConversionPreset.UltraFast;

    public ConversionRequestBuilder SetContainer(string container)
    {
        Container = container;
        return this;
    }

    public ConversionRequestBuilder SetPreset(ConversionPreset preset)
    {
        Preset = preset;
        return this;
    }
}

public static class ConversionExtensions
{
    public static async Task DownloadAsync(
        this VideoClient videoClient,
        VideoId videoId,
        string outputFilePath,
        Action<ConversionRequestBuilder> configure,
        IProgress<double> progress = null)
    {
        var request = new ConversionRequestBuilder();
        configure(request);

        var manifest = await videoClient.Streams.GetManifestAsync(videoId);
        var video = manifest.GetVideoOnlyStreams().GetWithHighestVideoQuality();
        var audio = manifest.GetAudioOnlyStreams().GetWithHighestBitrate();

        string videoPath = Path.GetTempFileName();
        string audioPath = Path.GetTempFileName();
        try
        {
            // Each download's share of the 0..1 progress is its share of the bytes of both.
            double videoShare = (double)video.Size.Bytes / (video.Size.Bytes + audio.Size.Bytes);
            await videoClient.Streams.DownloadAsync(video, videoPath,
                new Progress<double>(p => progress?.Report(p * videoShare)));
            await videoClient.Streams.DownloadAsync(audio, audioPath,
                new Progress<double>(p => progress?.Report(videoShare + p * (1 - videoShare))));

            var startInfo = new ProcessStartInfo("ffmpeg")
            {
                ArgumentList =
                {
                    "-y", "-hide_banner", "-loglevel", "error",
                    "-i", videoPath, "-i", audioPath, "-map", "0:v", "-map", "1:a",
                    "-preset", request.Preset.ToString().ToLowerInvariant(),
                    "-f", request.Container, outputFilePath
                },
                CreateNoWindow = true,
                RedirectStandardError = true
            };
            using var ffmpeg = Process.Start(startInfo);
            string errors = await ffmpeg.StandardError.ReadToEndAsync();
            await ffmpeg.WaitForExitAsync();
            if (ffmpeg.ExitCode != 0)
                throw new InvalidOperationException($"ffmpeg exited with code {ffmpeg.ExitCode}: {errors.Trim()}");
        }
        finally
        {
            File.Delete(videoPath);
            File.Delete(audioPath);
        }
    }
}
