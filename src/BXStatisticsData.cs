/*
 * Plain data holders for statistics calls; BXUmGameSdk serializes the event and sign-in holders to
 * JSON with LitJson before passing them to its native plugin.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class BXStatisticsBase
{
    public string behavior;

    public string game;
    public string channel;
    public string uid;

    public Dictionary<string, string> data;
}


public class BXStatisticsInitParams
{
    public string appkey;
    public string channel;
}

public class BXStatisticsEventParam
{
    public string eventID;
    public Dictionary<string, string> param;
}

public class BXStatisticsProfileSignIn {
    public string provider;
    public string id;
}
