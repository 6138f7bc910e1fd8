/*
 * Name-based publish and subscribe. Notification carries a name, a sender object and a
 * string-keyed info map. NotificationCenter keeps two views of registrations, a name-to-handler
 * map per observer and a handler list per name, which AddObserver and RemoveObserver keep in step.
 * PostNotification builds one Notification and hands it to each handler listed under the name, and
 * DefaultCenter returns one lazily created center.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Notification : IEnumerable<KeyValuePair<string, object>>
{
    public string name
    {
        get
        {
            return _name;
        }
    }

    public object Object
    {
        get
        {
            return _object;
        }
    }

    /// <summary>
    /// Reading gives null when there is no map or no such key; writing creates the map on first use
    /// and ignores a key already present, so the first value wins.
    /// </summary>
    public object this[string key]
    {
        get
        {
            if (_userInfo == null)
            {
                return null;
            }
            object obj = null;
            if (!_userInfo.TryGetValue(key, out obj))
            {
                return null;
            }
            return obj;
        }
        set
        {
            if (_userInfo == null)
            {
                _userInfo = new Dictionary<string, object>();
            }
            object obj = null;
            if (_userInfo.TryGetValue(key, out obj))
            {
                return;
            }
            _userInfo.Add(key, value);

        }
    }

    /// <summary>
    /// Each userInfo item must be exactly Dictionary&lt;string, object&gt;, so a subclass fails the
    /// type test and is logged and skipped. Items merge in order, so on a duplicate key the earlier
    /// value stays; a null array leaves the map null.
    /// </summary>
    public Notification(string name, object obj, params object[] userInfo)
    {
        this._name = name;
        this._object = obj;
        if (userInfo == null)
        {
            return;
        }
        for (int i = 0; i < userInfo.Length; i++)
        {
            Type type = typeof(Dictionary<string, object>);
            object user = userInfo[i];
            if (user.GetType() != type)
            {
                Debug.Log("user info params must dictionary!");
                continue;
            }
            foreach (KeyValuePair<string, object> current in user as Dictionary<string, object>)
            {
                this[current.Key] = current.Value;
            }
        }
    }

    /// <summary>
    /// Yields nothing when no info was ever set.
    /// </summary>
    IEnumerator<KeyValuePair<string, object>> IEnumerable<KeyValuePair<string, object>>.GetEnumerator()
    {
        if (_userInfo == null)
        {
            yield break;
        }
        foreach (KeyValuePair<string, object> current in _userInfo)
        {
            yield return current;
        }
        yield break;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _userInfo.GetEnumerator();
    }

    private string _name;
    private object _object;
    private Dictionary<string, object> _userInfo;
}

public class NotificationCenter
{
    /// <summary>
    /// Maps each observer to its notification names and handlers, with one handler per observer and
    /// name.
    /// </summary>
    private Dictionary<object, Dictionary<string, NotificationHandler>> notifications = new Dictionary<object, Dictionary<string, NotificationHandler>>();

    /// <summary>
    /// Maps each name to every observer's handler in registration order; PostNotification reads
    /// only this.
    /// </summary>
    private Dictionary<string, List<NotificationHandler>> notificationHandlers = new Dictionary<string, List<NotificationHandler>>();

    private static NotificationCenter _instance;

    public static NotificationCenter DefaultCenter()
    {
        if (_instance == null)
        {
            _instance = new NotificationCenter();
        }
        return _instance;
    }

    /// <summary>
    /// 添加观察者
    /// </summary>
    /// <param name="observer"></param>
    /// <param name="handler"></param>
    /// <param name="name"></param>
    public void AddObserver(object observer, NotificationHandler handler, string name)
    {
        Dictionary<string, NotificationCenter.NotificationHandler> dictionary = null;

        if (!notifications.TryGetValue(observer, out dictionary))
        {
            dictionary = new Dictionary<string, NotificationCenter.NotificationHandler>();
            notifications.Add(observer, dictionary);
        }

        NotificationHandler notificationHandler = null;
        // A second AddObserver for the same observer and name is ignored, and the first handler is
        // kept.
        if (!dictionary.TryGetValue(name, out notificationHandler))
        {
            dictionary.Add(name, handler);
            addNotificationHandler(name, handler);
        }
    }


    /// <summary>
    /// 添加通知回调
    /// </summary>
    /// <param name="name"></param>
    /// <param name="handler"></param>
    private void addNotificationHandler(string name, NotificationHandler handler)
    {
        List<NotificationHandler> list = null;

        if (!notificationHandlers.TryGetValue(name, out list))
        {
            list = new List<NotificationHandler>();
            notificationHandlers.Add(name, list);
        }

        list.Add(handler);
    }

    /// <summary>
    /// 移除观察者
    /// </summary>
    /// <param name="observer"></param>
    public void RemoveObserver(object observer)
    {
        Dictionary<string, NotificationCenter.NotificationHandler> dictionary = null;

        if (!notifications.TryGetValue(observer, out dictionary))
            return;

        var enume = dictionary.GetEnumerator();
        while (enume.MoveNext())
        {
            string notificationName = enume.Current.Key;
            NotificationCenter.NotificationHandler handler = enume.Current.Value;
            // Each of the observer's handlers leaves its name's list, and a name whose list
            // empties is dropped.
            removeNotificationHandler(notificationName, handler);
        }

        notifications.Remove(observer);
    }

    /// <summary>
    /// 移除通知
    /// </summary>
    /// <param name="observer"></param>
    /// <param name="name"></param>
    public void RemoveObserver(object observer, string name)
    {
        Dictionary<string, NotificationCenter.NotificationHandler> dictionary = null;

        if (!notifications.TryGetValue(observer, out dictionary))
            return;
        NotificationHandler notificationHandler = null;

        if (dictionary.TryGetValue(name, out notificationHandler))
        {
            removeNotificationHandler(name, notificationHandler);
        }

        // The observer's record goes once it has no names left.
        dictionary.Remove(name);

        if (dictionary.Count <= 0)
            notifications.Remove(observer);
    }

    /// <summary>
    /// 移除回调通知
    /// </summary>
    /// <param name="name"></param>
    /// <param name="handler"></param>
    private void removeNotificationHandler(string name, NotificationHandler handler)
    {
        List<NotificationHandler> list = null;
        if (!notificationHandlers.TryGetValue(name, out list))
            return;

        // List.Remove takes out the first delegate equal to handler, which means the same target
        // and method.
        list.Remove(handler);
        if (list.Count <= 0)
        {
            notificationHandlers.Remove(name);
        }
    }

    public void PostNotification(string name)
    {
        PostNotification(name, null);
    }

    public void PostNotification(string name, object obj)
    {
        // A null here binds as the userInfo array itself, so the Notification gets no info map.
        PostNotification(name, obj, null);
    }

    public void PostNotification(string name, object obj, params object[] userInfo)
    {
        List<NotificationHandler> list = null;

        // With no handlers, no Notification is built.
        if (!notificationHandlers.TryGetValue(name, out list))
            return;

        Notification notify = new Notification(name, obj, userInfo);
        // Indexed loop over a copy of the list, so handlers may add or remove observers during
        // dispatch: every handler listed at the post runs once, and one added meanwhile waits for
        // the next post.
        list = new List<NotificationHandler>(list);
        for (int i = 0; i < list.Count; ++i)
        {
            var handler = list[i];

            if (handler != null)
            {
                handler(notify);
            }
        }
    }

    /// <summary>
    /// Every handler for one post gets the same Notification, so a new key one handler sets is
    /// visible to later handlers.
    /// </summary>
    public delegate void NotificationHandler(Notification notify);
}
