using System.Diagnostics;

/// <summary>
/// Measures the play time of one session.
/// </summary>
public static class ProcessTimer
{
  private static readonly Stopwatch stopwatch = new Stopwatch();

  public static double TotalSeconds
  {
    get { return stopwatch.Elapsed.TotalSeconds; }
  }

  public static bool IsRunning
  {
    get { return stopwatch.IsRunning; }
  }

  public static void Restart()
  {
    stopwatch.Restart();
  }

  /// <summary>
  /// Stops the timer and returns the seconds it ran.
  /// </summary>
  public static double Stop()
  {
    stopwatch.Stop();
    return TotalSeconds;
  }
}
