// Stand-in for Firebase.Analytics (analytics service): every call prints one line to stdout.
using System;
using System.Globalization;
using System.Text;

namespace Firebase.Analytics
{
    public sealed class Parameter
    {
        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public Parameter(string parameterName, double parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }

        public override string ToString()
        {
            return Name + "=" + Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";
        public const string EventScreenView = "screen_view";
        public const string EventSignUp = "sign_up";
        public const string ParameterMethod = "method";
        public const string ParameterScreenClass = "screen_class";
        public const string ParameterScreenName = "screen_name";
        public const string UserPropertySignUpMethod = "sign_up_method";

        public static void LogEvent(string name)
        {
            Print("LogEvent " + name);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            var text = new StringBuilder("LogEvent " + name);
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    text.Append(' ').Append(parameter);
                }
            }
            Print(text.ToString());
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void SetUserId(string userId)
        {
            Print("SetUserId " + userId);
        }

        public static void SetUserProperty(string name, string property)
        {
            Print("SetUserProperty " + name + "=" + property);
        }

        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            // This only prints. LogEvent and the setters keep printing after collection is
            // disabled, whereas Firebase Analytics stops collecting events while collection is
            // off.
            Print("SetAnalyticsCollectionEnabled " + enabled);
        }

        private static void Print(string line)
        {
            Console.WriteLine("[Firebase.Analytics] " + line);
        }
    }
}
