// J28 (ads after a death, the first-aid video, the ad panels' address) and J29 (the ads-removal
// purchase). The internet check (WWW) goes to WWW_HOST: a small HTTP server of the test's own on
// 127.0.0.1 when online, a closed port of this machine when offline.
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Each test starts a fresh Play with WWW_HOST pointed at a loopback port it controls, then drives
/// the menu through Play.Run commands and checks the shown text, the log and the static AllScore
/// flags.
/// </summary>
public class AdsTests
{
    /// <summary>Points WWW_HOST at this machine, answering 200 when online; restores it on Dispose.</summary>
    sealed class Net : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put back whatever WWW_HOST held before, even when it was unset.
        /// </summary>
        readonly string before = Environment.GetEnvironmentVariable("WWW_HOST");
        /// <summary>
        /// Port 0 lets the system choose a free port; the constructor reads the chosen one from
        /// LocalEndpoint.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public Net(bool online)
        {
            listener.Start();
            Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            // Offline, the listener is stopped at once, so the WWW request to this port finds
            // nothing listening and ends with an error.
            if (online) Task.Run(Serve); else listener.Stop();
        }

        async Task Serve()
        {
            // A fixed 200 answer with the two-byte body "ok"; Connection: close means every check
            // opens its own connection.
            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
            try
            {
                while (true)
                    using (TcpClient client = await listener.AcceptTcpClientAsync())
                    {
                        NetworkStream stream = client.GetStream();
                        // One read takes in the request and ignores it; the answer is the same
                        // whatever was asked.
                        await stream.ReadAsync(new byte[4096]);
                        await stream.WriteAsync(answer, 0, answer.Length);
                    }
            }
            catch (Exception) { } // stopped
        }

        public void Dispose()
        {
            listener.Stop();
            // Setting null removes the variable again when it was absent before.
            Environment.SetEnvironmentVariable("WWW_HOST", before);
        }
    }

    /// <summary>Runs frames until the condition holds (the internet check takes real time), at most 10 s.</summary>
    static void Until(Play play, Func<bool> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        // Each pass runs 0.02 s of game time and then sleeps 2 ms of real time so the HTTP task
        // can finish. After 10 s the loop just stops without failing, and the caller's own asserts
        // report what went wrong.
        while (!done() && clock.Elapsed.TotalSeconds < 10) { play.Run("wait 0.02"); Thread.Sleep(2); }
    }

    /// <summary>
    /// Looked up on each use, so it finds the ADSmanager of whichever Play is current.
    /// </summary>
    static ADSmanager Ads { get { return UnityEngine.Object.FindObjectOfType<ADSmanager>(); } }

    /// <summary>The game started with the internet check done (and, online, both ads loaded).</summary>
    static Play Start(bool online, string dataPath = null)
    {
        Play play = new Play(dataPath: dataPath);
        play.Run("wait 0.1"); // the store initializes on a later frame
        if (AllScore._removeAds) return play; // no check with ads removed
        // && binds tighter than ||, so offline the wait ends as soon as TESTIntenet is nonzero,
        // and online it also waits for both load flags.
        Until(play, () => Ads.TESTIntenet != 0 && (!online || Ads._interselAdsLoad && Ads._revVideoLoad));
        Assert.Equal(online ? 1 : 2, Ads.TESTIntenet);
        return play;
    }

    static string DieInLevelOne(Play play)
    {
        // Starts a new game and enters level one, then kills the player and returns the shown
        // state 2.5 s after the death.
        play.Run("call All MENU StartNEWGame", "wait 3", "call All MENU ContinNewGame", "wait 3");
        return play.Run("call Player DeadPlayer", "wait 2.5", "show");
    }

    /// <summary>
    /// Covers three cases: offline, online with the ad closing by itself, and online with a tap
    /// that leaves the app.
    /// </summary>
    [Theory]
    [InlineData(false, false)]
    [InlineData(true, false)]
    [InlineData(true, true)]
    public void AfterADeathOfflineShowsAnOwnPanelAndOnlineTheInterstitialEachWithTheClosingCountdown(bool online, bool leaveByTheAd)
    {
        using (new Net(online))
        {
            Play play = Start(online);
            string during = DieInLevelOne(play);

            Assert.Contains("(frozen)", during);
            Assert.Contains("Loading: uploading Ads . . .", during);
            Assert.Contains("Countdown: 22", play.Run("wait 2", "show"));
            Assert.Equal(online, play.Log.Contains("HandleAdOpened event received"));
            if (!online)
            {
                Assert.Contains("AdsMyTime: 2", play.Show());
                // One of the two own panels is shown; Substring(5) of "AdsMy1" is "1", so the
                // expected address then ends in "game1".
                string panel = GameObject.Find("All MENU/TextHelpConvas/AdsMy1") != null ? "AdsMy1" : "AdsMy2";
                string url = "https://example.com/game" + panel.Substring(5);
                Assert.Contains("opened " + url, play.Run("call All MENU/TextHelpConvas/" + panel + " OpenUrlAd"));
            }
            else Assert.DoesNotContain("AdsMyTime", play.Show());
            // A tap on the interstitial leaves the app; the ad's own close follows later.
            if (leaveByTheAd) Ads.HandleOnAdLeavingApplication(null, EventArgs.Empty);

            string after = play.Run("wait 3", "show");
            Assert.DoesNotContain("Countdown", after);
            Assert.DoesNotContain("(frozen)", after);
            Assert.DoesNotContain("[PAUSE_Convas]", after);
            // The player is revived with 2 health once the countdown and the ad are over.
            Assert.Contains("health 2", after);
            Assert.False(Ads.ShowTrue);
            Assert.Equal(0, AllScore._PlayerDeadForAD);
            Assert.DoesNotContain("Exception", play.Log);
        }
    }

    /// <summary>
    /// The rows cover: offline with 2 health (no gain, connection message); online with 2 (gain to
    /// 3); online already at 3 (no gain, maximum message); ads removed while offline (gain to 3
    /// without any ad).
    /// </summary>
    [Theory]
    [InlineData(false, false, 2, 2, "Something went wrong. Check Internet Connection")]
    [InlineData(true, false, 2, 3, null)]
    [InlineData(true, false, 3, 3, "You have the maximum number of health crystal")]
    [InlineData(false, true, 2, 3, null)]
    public void FirstAidVideoGivesHealthOnlyWhenRewardedOrAdsRemoved(bool online, bool removed, int health, int expected, string info)
    {
        using (new Net(online))
        {
            Play play = Start(online);
            AllScore._removeAds = removed;
            AllScore.CurentPlayerHelth = health;
            Assert.Contains("Offer: View ads and Get an additional health crystal.", play.Run("call All MENU GetLifeAptechkaOnMenu", "wait 0.02", "show"));

            play.Run("call All MENU ShowRevordVideo");
            // Waits for the health change and, where one is expected, the information text,
            // because the rewarded video only completes after the real-time internet check.
            Until(play, () => !Ads.ShowTrue && AllScore.CurentPlayerHelth == expected && (info == null || play.Show().Contains("InformText: " + info)));

            Assert.Equal(expected, AllScore.CurentPlayerHelth);
            string shown = play.Show();
            if (info != null) Assert.Contains("InformText: " + info, shown);
            else Assert.DoesNotContain("InformText", shown);
            Assert.DoesNotContain("Offer:", shown);
            // The reward event is logged only when an ad really played: online, below the maximum
            // and with ads not removed.
            Assert.Equal(online && health < 3 && !removed, play.Log.Contains("HandleRewardBasedVideoRewarded"));
        }
    }

    [Fact]
    public void EachRewardedVideoGivesOneHealthAndLeavesTheGameRunning()
    {
        using (new Net(true))
        {
            Play play = Start(true);
            play.Run("call All MENU StartNEWGame", "wait 3", "call All MENU ContinNewGame", "wait 3");
            for (int video = 1; video <= 3; video++)
            {
                // Health is reset to 1 before each video, so getting 2 every time shows that each
                // video gives exactly one health.
                AllScore.CurentPlayerHelth = 1;
                play.Run("call All MENU GetLifeAptechkaOnMenu", "call All MENU ShowRevordVideo");
                // Also waits for the next video to load again, so the following round can show it.
                Until(play, () => !Ads.ShowTrue && Ads._revVideoLoad && Ads.TESTIntenet != 0);
                string after = play.Run("wait 0.5", "show");
                Assert.Equal(2, AllScore.CurentPlayerHelth);
                Assert.DoesNotContain("(frozen)", after);
                Assert.DoesNotContain("[PAUSE_Convas]", after);
            }
            Assert.DoesNotContain("Exception", play.Log);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RemoveAdsYesBuysThroughTheStoreWhichAnswersUnpaidUnlessATestMakesItPay(bool paid)
    {
        using (new Net(false))
        {
            Play play = Start(false);
            Assert.Contains("AdsRemoveButton: Disable Ads", play.Show());
            Assert.Contains("[AdsRemoveCanvas]", play.Run("call All MENU ADSRemoveButn", "show"));
            // answerPaid is static, so the finally block puts it back to false and later tests
            // meet the declining store again.
            StoreController.answerPaid = paid;
            try { play.Run("call All MENU BuyRemoveAds", "wait 0.1"); }
            finally { StoreController.answerPaid = false; }

            Assert.Equal(paid, AllScore._removeAds);
            Assert.Equal(!paid, play.Log.Contains("Purchase failed: remove_ads, PaymentDeclined"));
            string menu = play.Show();
            Assert.Equal(!paid, menu.Contains("AdsRemoveButton"));
            Assert.Equal(!paid, menu.Contains("[AdsRemoveCanvas]"));
            if (paid)
            {
                // A second game started on the same data folder shows that the purchase was saved
                // and not only kept in memory.
                play = Start(false, play.DataPath);
                Assert.True(AllScore._removeAds);
                Assert.DoesNotContain("AdsRemoveButton", play.Show());
            }
            else Assert.DoesNotContain("[AdsRemoveCanvas]", play.Run("call All MENU ADSRemoveButnOFF", "show"));

            string death = DieInLevelOne(play);
            Assert.Equal(!paid, death.Contains("Countdown"));
            Assert.Equal(paid, death.Contains("(FadeImag clear)")); // revived at once, without an ad
            Assert.Equal(!paid, death.Contains("(frozen)"));
            Assert.DoesNotContain("Exception", play.Log);
        }
    }
}
