// Stand-in for Unity's Android bridge and for what answers it on the device (not Unity's code, nor the
// game's Java side): the activity, the game's Java bridge, the billing service, which answers unpaid,
// and vivo's game-center app.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_className;

        public AndroidJavaObject(string className)
        {
            m_className = className;
        }

        // the activity's one answer: the device's language, 1 Chinese, 2 Arabic, 0 any other
        public T Call<T>(string methodName, params object[] args)
        {
            // Any other method throws here; Unity's calls that Java method.
            if (methodName != "getLanguageType") throw new NotSupportedException(m_className + "." + methodName);
            string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return (T)(object)(language == "zh" ? 1 : language == "ar" ? 2 : 0);
        }

        /// <summary>
        /// Unity's releases the Java reference; this does nothing.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(m_className + "." + fieldName);

        // a static call on the game's Java bridge, shown as the device would show the page or the toast
        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + m_className + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "pay")
                UnitySendMessage("PayManager", "payFalse", args[0].ToString()); // billing: unpaid
            else if (methodName == "enterVivoGameCenter")
                UnitySendMessage("ADManager", "enterVivoGameCenterSuccess", ""); // vivo's app: the player is in
        }

        // delivered on the next frame, as UnitySendMessage is on the device
        static void UnitySendMessage(string objectName, string methodName, string message) =>
            Engine.Later(() => GameObject.Find(objectName)?.SendMessage(methodName, message));
    }
}
