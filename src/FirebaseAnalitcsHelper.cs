/*
 * On start, asks Firebase to check and fix its dependencies; once that task completes, logs the
 * standard login analytics event if they are available, otherwise logs the reported dependency
 * status as an error.
 */
using Firebase;
using Firebase.Analytics;
using UnityEngine;

public class FirebaseAnalitcsHelper : MonoBehaviour
{
    void Start()
    {
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {

            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                Debug.Log(" Firebase.DependencyStatus.Available");
                FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
            }
            else
            {
                Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));

            }
        });
    }
    void Update()
    {
        
    }
}
