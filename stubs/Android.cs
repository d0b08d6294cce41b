// Stand-in for the Android device as the game reaches it through Unity (AndroidJavaClass,
// AndroidJavaObject). No device is here: an Intent records the calls that set its action, type and
// extras, and startActivity writes the intent to the engine's log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly string value;
        string action, type;
        readonly List<string> extras = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            value = args.Length > 0 ? args[0].ToString() : className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "setAction") action = (string)args[0];
            else if (methodName == "setType") type = (string)args[0];
            else if (methodName == "putExtra") extras.Add(args[0] + "=" + args[1]);
            else if (methodName == "startActivity")
                EngineHost.Log("device: startActivity " + args[0]);
        }

        /// <summary>A static of the class: Intent's ACTION_ and EXTRA_ names give Android's strings; an object static gives a new object.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) != typeof(string)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            string name = fieldName.StartsWith("ACTION_") ? "android.intent.action." + fieldName.Substring(7)
                : fieldName.StartsWith("EXTRA_") ? "android.intent.extra." + fieldName.Substring(6) : fieldName;
            return (T)(object)name;
        }

        /// <summary>A static method gives a new object holding its first argument (Uri.parse gives the Uri).</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className, args);
        }

        public override string ToString()
        {
            return action == null && type == null && extras.Count == 0 ? value
                : "intent action=" + action + " type=" + type + " extras: " + string.Join("; ", extras.Select(e => e.Replace("\n", " | ")));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
