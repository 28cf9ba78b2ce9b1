// Stands in for Unity's AndroidJavaObject: there is no Java VM here, so calls are only logged.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void CallStatic(string methodName, params object[] args) => Debug.Log($"AndroidJavaObject {className}.{methodName} (no Java VM)");
        public void Dispose() { }
    }
}
