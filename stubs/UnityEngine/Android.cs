// Stand-in for a device behind Unity's Android bridge: each Java call it is asked to make is
// printed with its class, method and arguments, and returns an object so that calls chain.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        protected AndroidJavaObject(string className, bool make)
        {
            this.className = className;
            if (make)
                Debug.Log("Android: new " + className + "()");
        }

        public AndroidJavaObject(string className) : this(className, true) { }

        protected static string Show(object[] args) => string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.className : "\"" + a + "\""));

        protected T Result<T>(string name)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)name;
            return (T)(object)new AndroidJavaObject(name, false);
        }

        public void Call(string methodName, params object[] args) => Debug.Log("Android: " + className + "." + methodName + "(" + Show(args) + ")");

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            // Unlike Unity, which returns the Java method's own result, this stub returns the same
            // object when an AndroidJavaObject is asked for, and otherwise a name string or a
            // fresh, unlogged object.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)this : Result<T>(className + "." + methodName);
        }

        public T GetStatic<T>(string fieldName) => Result<T>(className + "." + fieldName);

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Result<T>(className);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false) { }
    }
}
