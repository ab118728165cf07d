// Stand-in for the Google Analytics plug-in: each hit is printed as one line.
using UnityEngine;

namespace Google
{
    // Two scripts import this namespace and use nothing from it.
    internal static class NamespaceMarker { }
}

public class AppViewHitBuilder
{
    internal string screenName;
    public AppViewHitBuilder SetScreenName(string screenName) { this.screenName = screenName; return this; }
}

public class EventHitBuilder
{
    internal string category, action, label;
    internal long value;
    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
    public EventHitBuilder SetEventValue(long eventValue) { value = eventValue; return this; }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession() { Debug.Log("Analytics: session started"); }
    public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
    public void LogScreen(AppViewHitBuilder builder) { LogScreen(builder.screenName); }
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("Analytics: event " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
    }
    /// <summary>
    /// This stub's EventHitBuilder has no SetEventLabel, so label stays null and prints as empty,
    /// while the plug-in's builder can set it.
    /// </summary>
    public void LogEvent(EventHitBuilder builder) { LogEvent(builder.category, builder.action, builder.label, builder.value); }
}
