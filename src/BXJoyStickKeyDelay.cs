/*
 * Tracks, per player and key, when a key last went down, so a key-up can be judged early or late
 * and stale presses can be released. Down stamps the entry, Up reports whether the delay has
 * passed since that stamp, and UpdateKey sends a key-up through BXNotifyJoystick for each entry
 * past the delay and drops it. All three do nothing (Up answers true) unless the current channel
 * config matches an entry of CHECK_CHANNEL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class BXJoyStickKeyDelay
{
    private class BXKeyDelay
    {
        public long time;
        public int key;
        public int playerId;
        public int type;
    }
    private static string[] CHECK_CHANNEL = new string[] { "" };
    /// <summary>
    /// About 2×10^8 DateTime ticks; at 100 ns per tick this is about 20 seconds.
    /// </summary>
    static private float DELAY_STEP = 2 * 0.1f * 1000 * 1000 * 1000;
    static private BXJoyStickKeyDelay _instance;

    public static BXJoyStickKeyDelay Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BXJoyStickKeyDelay();
            }
            return _instance;
        }
    }

    Dictionary<int, Dictionary<int, BXKeyDelay>> _playerDelayKey = new Dictionary<int, Dictionary<int, BXKeyDelay>>();

    public void Down(int key, int playerId, int type)
    {
        if (!IsCheck()) return;
        // Entries are keyed by player and key only, so a later press of the same key with another
        // type overwrites the stored type.
        BXKeyDelay delay = getDelayTime(key, playerId, type);
        delay.key = key;
        delay.playerId = playerId;
        delay.type = type;
        delay.time = System.DateTime.Now.Ticks;
    }

    public bool Up(int key, int playerId, int type)
    {
		if (!IsCheck())
			return true;

		BXKeyDelay delay = getDelayTime (key, playerId, type);
		long currentTime = System.DateTime.Now.Ticks;

		// An entry created here without an earlier Down has time 0, so the difference is huge and
		// the answer is true.
		if (currentTime - delay.time > DELAY_STEP)
            return true;
		else {
			return false;
		}
           
    }
    void UpdateKey()
    {
        if (!IsCheck()) return;
        foreach (Dictionary<int, BXKeyDelay> pKey in _playerDelayKey.Values)
        {
            // Keys are gathered first and removed after the loop, since removing from a Dictionary
            // while enumerating it throws.
            List<int> removeKey = new List<int>();
            foreach (int key in pKey.Keys)
            {
                BXKeyDelay delay = pKey[key];
                if (System.DateTime.Now.Ticks - delay.time > DELAY_STEP)
                {
                    BXNotifyJoystick.CallOnKeyUpFunction(delay.key ,delay.playerId,delay.type);
                    removeKey.Add(key);
                }
            }

            //remove
            for (int i = 0; i < removeKey.Count; i++)
            {
                int key = removeKey[i];
                pKey.Remove(key);
            }

        }
    }

    private bool IsCheck()
    {
        if (BXChannelManager.Config == null) return false;


        for (int i = 0; i < CHECK_CHANNEL.Length; i++)
        {
            if (CHECK_CHANNEL[i].Equals(BXChannelManager.Config.channel))
            {
                return true;
            }
        }

        return false;
    }


    private BXKeyDelay getDelayTime(int key, int playerId, int type)
    {
        Dictionary<int, BXKeyDelay> playerKey;
        if (_playerDelayKey.ContainsKey(playerId))
        {
            playerKey = _playerDelayKey[playerId];
        }
        else
        {
            playerKey = new Dictionary<int, BXKeyDelay>();
            _playerDelayKey.Add(playerId, playerKey);
        }
		
        BXKeyDelay delay;
        if (playerKey.ContainsKey(key))
        {
            delay = playerKey[key];
        }
        else
        {
            delay = new BXKeyDelay();
            playerKey.Add(key, delay);
        }

        return delay;
    }
}
