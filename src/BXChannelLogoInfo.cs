/*
 * Parsed splash config: ordered entries plus the resource path of the key prompt.
 */
using System.Collections.Generic;
using UnityEngine;

public class BXChannelLogoInfo
{
    public List<BXChannelLogoData> data;
    public string anyKeyPath;
}
