/*
 * One splash entry: image path, key-skip flag, show seconds, scaling pixel height, video flag.
 */
using UnityEngine;

public class BXChannelLogoData
{
    public string logoPath;
    public bool anyKeyNext;
    public float showTime;
    public int pixel;
    public bool video;
}
