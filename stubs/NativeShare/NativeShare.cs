// Stands in for the NativeShare plug-in: prints what it was given to share.
using System;
using UnityEngine;

public static class NativeShare
{
    public static void ShareTexture(Texture2D texture, string subject, string text, string title)
    {
        Console.WriteLine("[NativeShare] subject=" + subject + " text=" + text + " files=" + (texture == null ? "" : "texture.png"));
    }
}
