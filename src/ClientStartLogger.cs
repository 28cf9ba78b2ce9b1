/*
 * Session-start event that takes a snapshot of the device's model, graphics device, memory,
 * operating system, processor and screen resolution when it is constructed. The caller chooses the
 * event id and name. It derives straight from PrismLogger, so unlike SeltadexLogger events it
 * carries no subscription level.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public class ClientStartLogger : PrismLogger
{
    public int steamid;
    public string system_model_name;
    public string system_display;
    public int system_display_memory;
    public string system_os;
    public string system_processor;
    public string system_display_resolutions;
    public int system_memory;

    public ClientStartLogger(PrismHelper.PrismEvents eventId, string eventName) : base(eventId, eventName)
	{
        steamid = 123456789;
        system_model_name = SystemInfo.deviceModel;
        system_display = SystemInfo.graphicsDeviceName + " / " + SystemInfo.graphicsDeviceType;
        // Unity reports both system and graphics memory sizes in megabytes.
        system_memory = SystemInfo.systemMemorySize;
        system_os = SystemInfo.operatingSystem;
        system_processor = SystemInfo.processorType;
        system_display_memory = SystemInfo.graphicsMemorySize;
        system_display_resolutions = Screen.currentResolution.ToString();
	}
}
