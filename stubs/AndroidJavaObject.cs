// Stand-in for the Android activity that Service talks to (its ad, billing and SDK side): each Call
// is logged with its arguments and answers nothing, so nothing is ever paid, shown or rewarded by it.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
