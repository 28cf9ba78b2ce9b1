// Stands in for TwitterKit's session and error types; no session is ever made (not logged in).
namespace TwitterKit.Unity
{
    public class TwitterSession { }

    public class ApiError
    {
        public int code;
        public string message;
    }
}
