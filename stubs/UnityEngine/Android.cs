// Stand-in for Unity's bridge to Android Java (AndroidJavaClass, AndroidJavaObject,
// AndroidJavaRunnable): there is no device, so objects are named stand-ins, runOnUiThread runs the
// runnable at once, and any other call is logged as "<java class>.<method>(<arguments>)".
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>The object that the method would return, named after the call.</summary>
        public T Call<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className + "." + methodName + "()");

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
                ((AndroidJavaRunnable)args[0])();
            else
                Log(methodName, args);
        }

        protected void Log(string methodName, object[] args) =>
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);

        public void CallStatic(string methodName, params object[] args) => Log(methodName, args);
    }
}
