// Stand-in for Firebase (core): FirebaseApp, DependencyStatus and FirebaseException.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public sealed class FirebaseApp
    {
        private static readonly FirebaseApp defaultInstance = new FirebaseApp("__FIRAPP_DEFAULT");

        private FirebaseApp(string name)
        {
            Name = name;
        }

        public static FirebaseApp DefaultInstance
        {
            get { return defaultInstance; }
        }

        public string Name { get; private set; }

        /// <summary>
        /// Both checks always report Available and fix nothing, unlike Firebase, which can report
        /// missing or outdated dependencies.
        /// </summary>
        public static DependencyStatus CheckDependencies()
        {
            return DependencyStatus.Available;
        }

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }

    public class FirebaseException : Exception
    {
        public FirebaseException()
        {
        }

        public FirebaseException(int errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
