// Stands in for Loom, the main-thread dispatcher script: work on a pool thread, results queued for the next frame.
using System;
using System.Threading.Tasks;
using StandIn;

public static class Loom
{
    public static void RunAsync(Action a) => Task.Run(a);
    public static void QueueOnMainThread(Action action) => Host.Post(action);
}
