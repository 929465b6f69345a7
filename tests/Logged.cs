using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

/// <summary>
/// What the game and the stand-ins log while it is open (Console.Out, put back on Dispose), and
/// a wait for what the database calls finish on pool threads.
/// </summary>
public sealed class Logged : IDisposable
{
    private readonly TextWriter before = Console.Out;
    private readonly StringWriter lines = new StringWriter();
    private readonly TextWriter writer;

    public Logged()
    {
        writer = TextWriter.Synchronized(lines);
        Console.SetOut(writer);
    }

    public string Text
    {
        get { lock (writer) return lines.ToString(); }
    }

    public int Count(string part)
    {
        return Text.Split('\n').Count(line => line.Contains(part));
    }

    public void Dispose()
    {
        Console.SetOut(before);
    }

    /// <summary>
    /// Waits up to five seconds for the condition; false when it did not come true.
    /// </summary>
    public static bool Soon(Func<bool> condition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition() && clock.ElapsedMilliseconds < 5000)
            Thread.Sleep(5);
        return condition();
    }
}
