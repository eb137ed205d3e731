// Replaces the GameAnalytics SDK: a design event is printed instead of sent.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) => System.Console.WriteLine("Analytics: " + eventName);
        public static void NewDesignEvent(string eventName, float eventValue) => System.Console.WriteLine("Analytics: " + eventName + " = " + eventValue);
    }
}
