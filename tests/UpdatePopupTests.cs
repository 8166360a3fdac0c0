/*
 * Checks when the update popup appears, what it shows and how its three buttons respond, using a
 * temporary WWW_ROOT folder as the network. The popup shows only when the offered version is newer
 * than the game's and is not the one stored under skipvs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class UpdatePopupTests : SceneTest
{
    // A network that answers, offering the given version.
    static void Offer(string version)
    {
        // A google.com file lets the reachability check succeed, and version.json supplies the
        // offered name, title and content.
        string root = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(root, "google.com"), "ok");
        Directory.CreateDirectory(Path.Combine(root, "updates.example"));
        File.WriteAllText(Path.Combine(root, "updates.example", "version.json"),
            "{\"version\": {\"name\": \"" + version + "\", \"title\": \"New\", \"content\": \"Faster\"}}");
        Environment.SetEnvironmentVariable("WWW_ROOT", root);
    }

    [Fact]
    public void NewerVersionShowsThePopupAfterASecondAndLaterHidesIt()
    {
        Offer("1.1");

        // The popup is hidden at 40 frames and shown by 60, so it waits before appearing.
        Program.Frames(40);
        Assert.False(Shown("UpdatePopup/Panel"));
        Program.Frames(20);
        Assert.True(Shown("UpdatePopup/Panel"));
        Assert.Equal("New", TextOf("UpdatePopup/Panel/Title"));
        Assert.Equal("Faster", TextOf("UpdatePopup/Panel/Content"));

        Send("UpdatePopup", "OnClicLater");
        Assert.False(Shown("UpdatePopup/Panel"));
    }

    [Fact]
    public void SkipHidesThePopupAndStoresItsVersion()
    {
        Offer("1.2");
        Program.Frames(60);

        Send("UpdatePopup", "OnClicSkipVs");

        Assert.False(Shown("UpdatePopup/Panel"));
        // Skip stores the version with its dot removed, so 1.2 is saved as 12.
        Assert.Equal(12, PlayerPrefs.GetInt("skipvs"));
    }

    [Fact]
    public void UpdateOpensTheStorePage()
    {
        Send("UpdatePopup", "OnClicUpDate");

        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=superpet.panda.adventure", log.ToString());
    }

    [Fact]
    public void NoNetworkShowsNothing()
    {
        Program.Frames(60);

        // Without Offer nothing answers, so the popup logs this message and never shows.
        Assert.Contains("ko có mạng", log.ToString());
        Assert.False(Shown("UpdatePopup/Panel"));
    }

    [Theory]
    [InlineData("1.0", 0)]
    [InlineData("1.1", 11)]
    public void VersionNotNewerOrSkippedShowsNothing(string version, int skipped)
    {
        // Version 1.0 is not newer than the game, so it shows nothing. Version 1.1 is newer but
        // stays hidden once skipvs holds 11.
        if (skipped > 0)
        {
            PlayerPrefs.SetInt("skipvs", skipped);
        }
        Offer(version);

        Program.Frames(60);

        Assert.False(Shown("UpdatePopup/Panel"));
    }
}
