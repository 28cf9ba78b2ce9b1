using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a registered request again each time its interval has passed since Add, its last run, or
/// StartTimer was last called for its key; keys that were never added are ignored.
/// </summary>
public class AutoRefreshHelper : MonoBehaviour
{
    public const string TRENDING = "TRENDING";
    public const string TRANSFERS = "TRANSFERS";
    public const string RUMOURS = "RUMOURS";
    public const string TOP_TRANSFERS = "TOP_TRANSFERS";
    public const string SELTADEX_LISTS = "SELTADEX_LISTS";

    private Dictionary<string, int> intervals = new Dictionary<string, int>();
    private Dictionary<string, Action> requests = new Dictionary<string, Action>();
    private Dictionary<string, float> startTimes = new Dictionary<string, float>();

    public void Add(string key, int seconds, Action request)
    {
        intervals[key] = seconds;
        requests[key] = request;
        startTimes[key] = Time.time;
    }

    public void StartTimer(string key)
    {
        if (requests.ContainsKey(key))
        {
            startTimes[key] = Time.time;
        }
    }

    void Update()
    {
        foreach (string key in new List<string>(startTimes.Keys))
        {
            if (Time.time - startTimes[key] >= intervals[key])
            {
                startTimes[key] = Time.time;
                requests[key].Invoke();
            }
        }
    }
}
