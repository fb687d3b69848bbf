// Stand-ins for the outside services that the game calls: GoogleAnalyticsV4 (analytics),
// IntegrationManager (its events and ads) and AllAds (rewarded video ads). Nothing is sent or
// shown: each call prints what it was asked.
using System;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogEvent(string category, string action, string label, long value)
    {
        Console.WriteLine("Analytics: " + category + ", " + action + ", " + label + ", " + value);
    }
}

public class IntegrationManager
{
    public static IntegrationManager Instance = new IntegrationManager();

    public void LogEvent(string name) { Console.WriteLine("Event: " + name); }
    public void OnPauseAds(int placement) { Console.WriteLine("Pause ad: " + placement); }
    public void OnReplayAds(int placement) { Console.WriteLine("Replay ad: " + placement); }
    public void OnHomeAds(int placement) { Console.WriteLine("Home ad: " + placement); }
}

public class AllAds
{
    public static AllAds instance = new AllAds();

    public void showUnityAdRewarded() { Console.WriteLine("Rewarded ad shown"); }
}
