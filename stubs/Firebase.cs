// Stand-in for Firebase Analytics, an analytics service: it writes each event as a line.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Console.WriteLine("Analytics event " + name + ": " + parameterName + " = " + parameterValue);
        }
    }
}
