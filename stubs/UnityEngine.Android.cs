// Stand-in for the engine's Android bridge (AndroidJavaClass, AndroidJavaObject,
// AndroidJavaProxy). There is no device: each call is recorded and printed, and answers the
// type's default. AndroidJavaProxy.Invoke calls the proxy's method by name, as the device does
// when it calls back.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public sealed class JavaCall
        {
            public string className;
            public string method;
            public object[] args;
        }

        public static readonly List<JavaCall> calls = new List<JavaCall>();
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        protected void Record(string method, object[] args)
        {
            calls.Add(new JavaCall { className = className, method = method, args = args });
            Console.WriteLine("Android " + className + "." + method + "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return default(T);
        }

        public void Dispose()
        {
            // No device: there is no native reference to release.
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            Record(fieldName, new object[0]);
            // Unity reads the Java static field; here an AndroidJavaObject request gets a new
            // object named class.field, under which its calls are recorded, and other types get
            // their default.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method.Invoke(this, args);
            // Unity passes the method's result back to Java; this stub drops it and returns null.
            return null;
        }

        public override string ToString()
        {
            return "proxy " + javaInterface;
        }
    }
}
